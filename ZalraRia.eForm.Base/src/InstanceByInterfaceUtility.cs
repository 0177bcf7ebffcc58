/*
 * Loads one fixed assembly file from the folder that holds the executing assembly and creates an
 * instance of the first class in it that implements the named interface. The loaded assembly is
 * kept in a field, so later calls on the same instance search it again without reloading. A false
 * return means the load failed or no class matched, and objInstance is then null.
 */
using System;

namespace ZalraRia.eForm.Base
{
    /// <summary>
    /// インターフェースを指定して、それを実装したクラスInstanceを返す
    /// ※修正時は、eForm.Base.Editor&Rect.cs のInstanceByInterfaceUtilityメソッドも確認してください
    /// </summary>
    public class InstanceByInterfaceUtility
    {
       /// <summary>
       /// Set only by a load that succeeds; if LoadFrom throws it stays null, and the next call
       /// tries the load again.
       /// </summary>
       private System.Reflection.Assembly _assem = null;
       /// <summary>
       /// CLIP.eForm.CustomDialogUtility.dllから指定したインタフェースを実装しているクラスのインスタンスを返す
       /// </summary>
       /// <param name="interfaceName">ZalraRia.eForm.CustomDialog.ICustomDialogUtility</param>
       /// <param name="objInstance"></param>
       /// <returns></returns>
        public bool GetInstanceByCustomDialogInterface(string interfaceName, out object objInstance)
        {
            objInstance = null;

            const string assemFileName = "CLIP.eForm.CustomDialogUtility.dll";

            if (string.IsNullOrEmpty(assemFileName))
            {
                return false;
            }

            //検索処理------------------------------------------------------------
            if (_assem == null)
            {
                // 現在、e-Formが起動しているパスをアセンブリ名から取得。
                string strApplicationPath = String.Empty;
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                strApplicationPath = System.Uri.UnescapeDataString(uri.Path);
                // Cuts the unescaped path at the last occurrence of the executing assembly's
                // simple name, leaving the folder with its trailing slash; a path ending in
                // /App/Foo.dll for an assembly named Foo keeps the part ending in /App/.
                strApplicationPath = strApplicationPath.Substring(0, strApplicationPath.LastIndexOf(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name));

                try
                {
                    _assem = System.Reflection.Assembly.LoadFrom(strApplicationPath + assemFileName);
                }
                catch
                {
                    // Any load exception, such as a missing or unreadable file, is reported only
                    // as false.
                    return false;
                }

                if (_assem == null)
                {
                    return false;
                }
            }

            Type[] types;
            types = _assem.GetTypes();
            Type assemType = null;
            foreach (Type type in types)
            {
                // GetInterface matches by interface name, and the loop stops at the first matching
                // class in GetTypes order.
                if (type.IsClass && type.GetInterface(interfaceName) != null)
                {
                    assemType = type;
                    break;
                }
            }

            if (assemType == null)
            {
                return false;
            }

            // 見つかったらInstance生成
            objInstance = _assem.CreateInstance(assemType.FullName);

            // True means a class was found, and objInstance holds whatever CreateInstance returned
            // for its full name.
            return true;
        }
    }
}
