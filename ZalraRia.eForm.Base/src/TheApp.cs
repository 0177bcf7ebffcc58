/*
 * Provides process-wide static services: a keyed store of application variables that raises
 * OnChangeAppVariable on every write, and relay methods that raise undo, redo and property-grid
 * events with a null sender. It also registers the browser emulation level for the current
 * executable under the current user's registry hive. ChangeAppVarialbeEventArgs carries the key
 * and value of each write. TypeFormattingUtility converts a few drawing types to brace-wrapped
 * key=value text and, in the other direction, assigns attribute strings to object properties
 * through reflection. Its attribute-based setters build a per-type map from AttributeNameAttribute
 * names to properties on first use and keep it in a static dictionary keyed by the type's full
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZalraRia.eForm.Base.Document;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using Microsoft.Win32;

namespace ZalraRia.eForm.Base
{
	/// <summary>
	/// e-Formシステムが提供しているアプリケーションレベルのサービスを提供します。
	/// </summary>
	static public class TheApp
	{
    
        /// <summary>プラグインを初期化したかを取得／設定します。</summary>
        static public bool IsInitializePlugin = false;

		/// <summary>アプリケーション変数が変更された際に通知されるイベントを定義します。</summary>
		static public event EventHandler<ChangeAppVarialbeEventArgs> OnChangeAppVariable;

		/// <summary>Undoコマンドが要求された際に通知されるイベントを定義します。</summary>
		static public event EventHandler OnCommandUndo;

		/// <summary>Redoコマンドが要求された際に通知されるイベントを定義します。</summary>
		static public event EventHandler OnCommandRedo;

		/// <summary>PropertyGridの更新が要求された際に通知されるイベントを定義します。</summary>
		static public event EventHandler OnChangePropertyGrid;

		/// <summary>
		/// Backing store for application variables; a key exists only after SetAppVariable has
		/// written it.
		/// </summary>
		static private Dictionary<AppVariableKeys, object> _appVar = new Dictionary<AppVariableKeys, object>();
        // 外部定義体が有る場合のフォルダPathを保管しておく（プラグインで使用するため）
        // プラグインの定義体編集モードの窓には表示しない
        static public string ExternalControlDefinedPath = String.Empty;


		/// <summary>アプリケーション変数を取得します。</summary>
		/// <param name="key">アプリケーション変数を特定するキー</param>
		/// <returns>アプリケーション変数</returns>
		static public object GetAppVariable(AppVariableKeys key)
		{
			// Reading a key that was never written throws KeyNotFoundException; only
			// CustomersOptionExist is guaranteed, because the static constructor writes it.
			return _appVar[key];
		}

		/// <summary>アプリケーション変数を設定します。</summary>
		/// <param name="key">アプリケーション変数を特定するキー</param>
		/// <param name="value">設定する変数</param>
		static public void SetAppVariable(AppVariableKeys key, object value)
		{
			// The indexer inserts or overwrites, and the event below is raised on every write,
			// even when the value is unchanged.
			_appVar[key] = value;
			if( OnChangeAppVariable != null )
			{
				OnChangeAppVariable(null, new ChangeAppVarialbeEventArgs(key, value));
			}
		}

        /// <summary>
        /// The static constructor runs before any member of TheApp is used, including subscribing
        /// to OnChangeAppVariable, so this first write never reaches a handler.
        /// </summary>
        static TheApp()
        {
            SetAppVariable(AppVariableKeys.CustomersOptionExist, false);
        }

		/// <summary>Undoコマンドをe-Formシステムへ通知して処理を要求します。</summary>
		static public void InvokeOnCommandUndo()
		{
			// With no subscribers the request is silently ignored; the same holds for the redo and
			// property-grid relays.
			if( OnCommandUndo != null )
				OnCommandUndo(null, new EventArgs());
		}

		/// <summary>Redoコマンドをe-Formシステムへ通知して処理を要求します。</summary>
		static public void InvokeOnCommandRedo()
		{
			if( OnCommandRedo != null )
				OnCommandRedo(null, new EventArgs());
		}

		/// <summary>PropertyGridの更新要求をe-Formシステムへ通知します。</summary>
		static public void InvokeOnChangePropertyGrid()
		{
			if( OnChangePropertyGrid != null )
				OnChangePropertyGrid(null, new EventArgs());
		}


        /// <summary>
        /// The initial ieVer and value are always overwritten inside the using block, since every
        /// branch of the version test assigns value. The WebBrowser is created only to read its
        /// major version and is disposed right after. Example: version 10 in a process named
        /// app.exe writes DWORD 10001 under the value name app.exe.
        /// </summary>
        static public void SetBrowserFeaturesToSupportGpu()
        {
            // \software\Microsoft\Internet Explorer\Main\FeatureControl
            string process_name = Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            int ieVer = 7;   // default IE7
            uint value = 11999;     // default IE11

            using (var ieControl = new System.Windows.Forms.WebBrowser())
            {

                ieVer = ieControl.Version.Major;

                // レンダリングエンジンのバージョン指定値が小さい場合はWebBrowserの機能が制限されてしまうので、適正値を設定
                if (ieVer >= 11)
                    // Webブラウザ11.001を優先的に使用
                    value = 11001;
                else if ( ieVer == 10)
                    // Webブラウザ10.001を優先的に使用
                    value = 10001;
                else if ( ieVer == 9)
                    // Webブラウザ9.999を優先的に使用
                    value = 9999;
                else if ( ieVer == 8)
                    // Webブラウザ8.888を優先的に使用
                    value = 8888;
                else
                    // Webブラウザ7.000を優先的に使用
                    value = 7000;
            }

            // The executable name is compared case-insensitively, and a match forces 7000 whatever
            // version was detected.
            if (process_name.ToLower().Equals("xplatform.exe"))
                value = 7000;

            SetBrowserFeatureControlKey("FEATURE_BROWSER_EMULATION", process_name, value);
        }

        // Webブラウザコントロールの動作レイアウト指定
        internal static void SetBrowserFeatureControlKey(string feature, string appName, uint value)
        {
            // CreateSubKey opens the key when it exists and creates it otherwise, so the first run
            // needs no prior setup. Writing again replaces the previous value for that application
            // name, and the change is per user.
            using (var key = Registry.CurrentUser.CreateSubKey(
                String.Concat(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\", feature), 
                RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                key.SetValue(appName, (UInt32)value, RegistryValueKind.DWord);
            }
        }
    }

    /// <summary>アプリケーション変数が変更された際のイベントオブジェクトです。</summary>
	public class ChangeAppVarialbeEventArgs : EventArgs
	{
		/// <summary>
		/// Both fields are set only by the constructor and exposed read-only, so handlers cannot
		/// alter what was written.
		/// </summary>
		private AppVariableKeys _key;
		/// <summary>アプリケーション変数を特定するキーを取得します。</summary>
		public AppVariableKeys Key
		{
			get{ return _key; }
		}

		private object _value;
		/// <summary>変更されたアプリケーション変数を取得します。</summary>
		public object Value
		{
			get{ return _value; }
		}


		/// <summary>コンストラクタ</summary>
		public ChangeAppVarialbeEventArgs(Base.AppVariableKeys key, object value)
		{
			_key = key;
			_value = value;
		}
	}
    /// <summary>
    /// 定義体のXML情報を定義体のオブジェクトに展開するユーティリティ
    /// attributeの名前が定数定義されているクラスに使用される予定。
    /// 
    /// </summary>
    public static class TypeFormattingUtility
    {
        /// <summary>
        /// 指定された型をXML文字列として表現し直す(独自形式ですので、既存のフォーマッタで戻すことは
        /// 若干面倒です)。
        /// 主にDESIGN_COMMANDで使用する。
        /// </summary>
        /// <param name="sourceObject"></param>
        /// <returns></returns>
        public static string DynamicFormatting(object sourceObject)
        {
            // Null yields an empty string rather than throwing.
            if (sourceObject == null)
            {
                return string.Empty;
            }
            // Types are matched exactly with ==; every listed type is a struct or sealed, and
            // anything else falls back to ToString. Results are wrapped in braces, e.g. Size(100,
            // 20) gives {width=100,height=20}.
            Type sourceType = sourceObject.GetType();
            String rltFormat = string.Empty;
            // 独自の「文字列の展開方法」はここにいかのようにべた書き
            // 展開方法はできるだけorganizeして新しい展開項目を追加
            if (sourceType == typeof(Size))
            {
                Size formatSize = (Size)sourceObject;
                rltFormat = string.Format("width={0},height={1}", formatSize.Width, formatSize.Height);
                rltFormat = "{" + rltFormat + "}";
            }
            else if (sourceType == typeof(Font))
            {
                Font sourceFont = (Font)sourceObject;
                // Style flags are appended in the fixed order Bold, Italic, Strikeout, Underline
                // and joined by |, so a bold italic font gives style=Bold|Italic and a plain font
                // gives style=Regular.
                string style = string.Empty;
                if ((sourceFont.Style & FontStyle.Bold) == FontStyle.Bold)
                {
                    if (string.IsNullOrEmpty(style))
                    {
                        style = @"style=" + "Bold";
                    }
                    else
                    {
                        style += @"|" + "Bold";
                    }

                }
                if ((sourceFont.Style & FontStyle.Italic) == FontStyle.Italic)
                {
                    if (string.IsNullOrEmpty(style))
                    {
                        style = @"style=" + "Italic";
                    }
                    else
                    {
                        style += @"|" + "Italic";
                    }
                }
                if ((sourceFont.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
                {
                    if (string.IsNullOrEmpty(style))
                    {
                        style = @"style=" + "Strikeout";
                    }
                    else
                    {
                        style += @"|" + "Strikeout";
                    }
                }
                if ((sourceFont.Style & FontStyle.Underline) == FontStyle.Underline)
                {
                    if (string.IsNullOrEmpty(style))
                    {
                        style = @"style=" + "Underline";
                    }
                    else
                    {
                        style += @"|" + "Underline";
                    }
                }
                if (string.IsNullOrEmpty(style))
                {
                    style = @"style=" + "Regular";
                }

                string fontName = string.Empty;
                // The originally requested name is preferred when it is non-empty and differs from
                // the family actually used, so a substituted font is written under the name that
                // was asked for. A 12-point bold font then produces the name, size=12 and
                // style=Bold inside the braces.
                if ((sourceFont.FontFamily.Name != sourceFont.OriginalFontName)&& (string.IsNullOrEmpty(sourceFont.OriginalFontName)==false))
                {
                    fontName = sourceFont.OriginalFontName;
                }
                else
                {
                    fontName = sourceFont.FontFamily.Name;
                }
                rltFormat = string.Format("name={0},size={1},{2}",fontName, sourceFont.Size, style);
                rltFormat = "{" + rltFormat + "}";
            }
            else if (sourceType == typeof(Color))
            {
                Color sourceColor1 = (Color)sourceObject;
                // Alpha is included, e.g. opaque red gives {a=255,r=255,g=0,b=0}.
                rltFormat = string.Format("a={0},r={1},g={2},b={3}", sourceColor1.A,sourceColor1.R,sourceColor1.G,sourceColor1.B);
                rltFormat = "{" + rltFormat + "}";
            }
            else if (sourceType == typeof(Point))
            {
                Point sourcePoint = (Point)sourceObject;
                rltFormat = string.Format("x={0},y={1}", sourcePoint.X, sourcePoint.Y);
                rltFormat = "{" + rltFormat + "}";
            }
            else if (sourceType == typeof(Padding))
            {
                Padding paddingObj = (Padding)sourceObject;
                rltFormat = string.Format("left={0},top={1},right={2},bottom={3}",paddingObj.Left,paddingObj.Top,paddingObj.Right,paddingObj.Bottom);
                rltFormat = "{" + rltFormat + "}";
            }
            else
            {
                rltFormat = sourceObject.ToString();
            }
            return rltFormat;
        }

        /// <summary>
        /// Exposes the shared cache; assigning a new dictionary replaces every cached map, and the
        /// setters rebuild entries lazily from then on.
        /// </summary>
        public static Dictionary<string, Dictionary<string, PropertyInfo>> TargetPropertyInfoOfType
        {
            get { return _targetPropertyInfoOfType; }
            set { _targetPropertyInfoOfType = value; }
        }
        /// <summary>
        /// Maps each public property that carries an AttributeNameAttribute to that attribute's
        /// name, using the first such attribute found on the property; properties without one are
        /// left out. Dictionary.Add throws when two properties share an attribute name or when the
        /// type is already cached, so callers test ContainsKey first, as SetObjectValue does.
        /// </summary>
        public static void GenTargetPropertyInfoOfType(System.Type type)
        {

            
            Dictionary<string, PropertyInfo> propertyDic = new Dictionary<string, PropertyInfo>();
            PropertyInfo[] pInfos = type.GetProperties();
            foreach (PropertyInfo pInfo in pInfos){
                object[] attrObjs = pInfo.GetCustomAttributes(true);
                foreach(object attr in attrObjs){
                    AttributeNameAttribute targetAttrName = attr as AttributeNameAttribute;
                    if (targetAttrName != null)
                    {
                        propertyDic.Add(targetAttrName.AttributeName, pInfo);
                        break;
                    }
                }
            }
            _targetPropertyInfoOfType.Add(type.FullName, propertyDic);
        }
        // プロパティ名とnamespace= のひもづけ
        private static Dictionary<string, Dictionary<string, PropertyInfo>> _targetPropertyInfoOfType = new Dictionary<string, Dictionary<string, PropertyInfo>>();

        /// <summary>
        /// 所定の書式で定義体取得・書き出が可能なデータ
        /// </summary>
        /// <param name="targetObject"></param>
        /// <param name="xmlPropertyName"></param>
        /// <param name="xmlValue"></param>
        public static void SetPropertyValue(object targetObject, string xmlPropertyName, string xmlValue)
        {
            // Matches the CLR property name exactly and case-sensitively, not the attribute name
            // used by SetObjectValue; with no match nothing is set.
            PropertyInfo[] propertyInfos = targetObject.GetType().GetProperties();
            PropertyInfo targetPropertyInfo = null;
            foreach (PropertyInfo pInfo in propertyInfos)
            {
                if (pInfo.Name.Equals(xmlPropertyName))
                {
                    targetPropertyInfo = pInfo;
                    break;
                }
            }
            if (targetPropertyInfo != null)
            {
                object setObject = null;
                if ((targetPropertyInfo.PropertyType == typeof(Size)) ||
                    (targetPropertyInfo.PropertyType == typeof(Point) ||
                    (targetPropertyInfo.PropertyType == typeof(Color))))
                {
                    // Square brackets are accepted in place of braces for Size, Point and Color,
                    // so [x=1,y=2] is parsed as {x=1,y=2}. Other property types go through
                    // Convert.ChangeType.
                    string wStr = xmlValue.Replace("[", "{").Replace("]", "}");
                    setObject = TypeParseUtility.DynamicParse(targetPropertyInfo.PropertyType, wStr);
                }
                else
                {

                    setObject = Convert.ChangeType(xmlValue, targetPropertyInfo.PropertyType);
                }
                targetPropertyInfo.SetValue(targetObject, setObject, null);
            }
        }
        /// <summary>
        /// 多数の条件文(if)を使わずにオブジェクトのプロパティに値をセットする(Type依存)
        /// </summary> 
        /// <param name="targetObject"></param>
        /// <param name="xmlAttrName"></param>
        /// <param name="xmlAttrValue"></param>
        public static void SetObjectValue(object targetObject, string xmlAttrName, string xmlAttrValue)
        {
            Type type = targetObject.GetType();
            // The map is built on first use for each type full name and reused for every later
            // call.
            if (! _targetPropertyInfoOfType.ContainsKey(type.FullName))
            {
                GenTargetPropertyInfoOfType(type);
            }
            Dictionary<string,PropertyInfo> propertyDic = _targetPropertyInfoOfType[type.FullName];
            // Unknown attribute names change nothing on the object; for a known name the parsed
            // value is assigned even when DynamicParse returns null.
            if (propertyDic.ContainsKey(xmlAttrName))
            {
                PropertyInfo targetPropertyInfo = propertyDic[xmlAttrName];
                object setObject = TypeParseUtility.DynamicParse(targetPropertyInfo.PropertyType, xmlAttrValue);
                targetPropertyInfo.SetValue(targetObject, setObject, null);
            }
            else
            {
                if (IsKnownCanceledAttribute(xmlAttrName))
                {
                    // 既知のものでかつキャンセルしているもの(比較できる場所で比較していないものは除く)
                    // 多くのクラスで比較しているものは「未知扱い」にはさせない（デバッグで見えなくなるので）
                }
            }
        }

        /// <summary>
        /// Unlike the three-argument overload, a null parse result ends the call before anything is
        /// set or recorded. isSetDataValue controls the assignment and isAddChanged controls the
        /// recording in ChangedControls, so passing false for isSetDataValue records a change
        /// without altering the object.
        /// </summary>
        public static void SetObjectValue(object targetObject, string xmlAttrName, string xmlAttrValue, bool isAddChanged, bool isSetDataValue)
        {
            Type type = targetObject.GetType();
            if (!_targetPropertyInfoOfType.ContainsKey(type.FullName))
            {
                GenTargetPropertyInfoOfType(type);
            }
            Dictionary<string, PropertyInfo> propertyDic = _targetPropertyInfoOfType[type.FullName];
            if (propertyDic.ContainsKey(xmlAttrName))
            {
                PropertyInfo targetPropertyInfo = propertyDic[xmlAttrName];
                object setObject = TypeParseUtility.DynamicParse(targetPropertyInfo.PropertyType, xmlAttrValue);
                if (setObject == null)
                    return;
                if (isSetDataValue)
                {
                    targetPropertyInfo.SetValue(targetObject, setObject, null);
                }

                if (isAddChanged)
                {
                    // Page is tested before ControlBase, so a Page is recorded only through the
                    // first branch.
                    if (targetObject is Page)
                    {
                        ChangedControls.Add(targetObject as Page, xmlAttrName, xmlAttrValue);
                    }
                    else if(targetObject is ControlBase)
                    {
                        ChangedControls.Add(targetObject as ControlBase, xmlAttrName, xmlAttrValue);


                        ControlBase setData = targetObject as ControlBase;
                        if (setData != null)
                        {
                            // Repeat-section propagation happens only when both flags are true.
                            // For the property named Value the parsed object is passed as a
                            // string, which is null unless the property is string-typed; for other
                            // properties the raw attribute name and text are passed instead.
                            if (setData.ContainsInRepeatSection())
                            {
                                if (isSetDataValue)
                                {
                                    if (targetPropertyInfo.Name.Equals("Value"))
                                    {
                                        setData.SetControlValueAllRepeateSection(setObject as string);
                                    }
                                    else
                                    {
                                        setData.SetControlValueAllRepeateSection(xmlAttrName, xmlAttrValue);
                                    }
                                }
                                
                            }
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Compared case-insensitively by IsKnownCanceledAttribute.
        /// </summary>
        private static string[] _aryKnownCanceledAttr = { "output-key", "popup-sequence-size" };

        private static bool IsKnownCanceledAttribute(string attrName)
        {
            foreach (string aryItem in _aryKnownCanceledAttr)
            {
                if (attrName.ToLower().Equals(aryItem.ToLower()))
                {
                    return true;
                }
            }

            return false;
        }
    }


}
