using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml;

using ZalraRia.eForm.Base.Document;
using ZalraRia.eForm.Base.ValueTypes;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// 입력을 받는 컨트롤들의 베이스 클래스
    /// </summary>
    /// <seealso cref="ZalraRia.eForm.Base.Document.ControlBase" />
    /// <seealso cref="IBorderControl" />
    public abstract class EntryBase : ControlBase, IBorderControl
    {
        /// <summary>
        /// This default width applies until a valid value is assigned. A rejected assignment leaves
        /// it unchanged.
        /// </summary>
        private float _borderWidth = 0.75F;
        private int _inputControlOrder;
        /// <summary>
        /// Color.Empty marks that no background color has been chosen. Whether it is drawn depends
        /// on BackgroundColorVisible.
        /// </summary>
        private Color _backgroundColor = Color.Empty;
        private bool _backgroundColorVisible;
        private Padding _margin;
        /// <summary>
        /// This starts as an empty string rather than null, so readers can test its length without
        /// a null check.
        /// </summary>
        private string _changeControlsValueByCondition = string.Empty;

        /// <summary>
        /// 컨트롤을 초기화 합니다.
        /// </summary>
        /// <param name="xmlElement"></param>
        public override void InitializeObject(XmlElement xmlElement)
        {
            base.InitializeObject(xmlElement);

            // Fields with an order of 0 or less, and every field in design mode, stay out of the
            // input sequence. Only a positive order is registered.
            if ((IsDesignMode == false) && (InputControlOrder > 0))
            {
                var section = GetSection(this);
                var externalGroup = GetExternalGroup(this);
                // An enclosing external group takes the field ahead of its section. When a group
                // is found, the section list is never used, even if the group already holds this
                // order.
                if (externalGroup != null)
                {
                    // Orders are keys, so when two fields share one order, only the first to
                    // initialize is kept and the later one is silently left out of the sequence.
                    if (externalGroup.InputControlList.ContainsKey(InputControlOrder) == false)
                    {
                        externalGroup.InputControlList.Add(InputControlOrder, this);
                    }
                }
                else if ((section != null) && (section.InputControlList.ContainsKey(InputControlOrder) == false))
                {
                    section.InputControlList.Add(InputControlOrder, this);
                }
            }
        }

        /// <summary>
        /// 입력 순서를 설정,가져 옵니다.
        /// </summary>
        /// <value>
        /// 입력 순서
        /// </value>
        [Category("Behavior")]
        [AttributeName("input-control-order")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [Browsable(true)]
        [ReadOnly(true)]
        [DisplayName("입력 순서")]
        public int InputControlOrder
        {
            get { return _inputControlOrder; }
            set { _inputControlOrder = value; }
        }

        #region Interface IBorderControl 상속

        /// <summary>
        /// 테두리 선 종류를 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 테두리 선 종류
        /// </value>
        /// <seealso cref="IBorderControl" />
        [Category("Appearance")]
        [AttributeName("border-dash-style")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("테두리 선 종류")]
        [Browsable(true)]
        [TypeConverter(typeof(ValueTypesConverter))]
        public PenDashStyle BorderDashStyle { get; set; }

        /// <summary>
        /// 테두리 선 색을 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 테두리 선 색
        /// </value>
        /// <seealso cref="IBorderControl" />
        [Category("Appearance")]
        [AttributeName("border-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Browsable(true)]
        [DisplayName("테두리 선 색")]
        public Color BorderColor { get; set; }

        /// <summary>
        /// 테두리 선 두께를 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 테두리 선 두께
        /// </value>
        /// <seealso cref="IBorderControl" />
        [Category("Appearance")]
        [AttributeName("border-width")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Browsable(true)]
        [DisplayName("테두리 선 두께")]
        public float BorderWidth
        {
            get { return _borderWidth; }
            set
            {
                // Widths are accepted only strictly between 0 and 11. For example, 0.75 and 10.5
                // pass, while 0, -1 and 11 raise a warning dialog and keep the previous width.
                if ((value <= 0) || (value >= 11))
                {
                    // The warning is a modal message box, so any code that sets this property,
                    // including loading from XML, can block on user input when it gets a bad
                    // value.
                    MessageBox.Show(Properties.Resources.msg_warn_base_03, Properties.Resources.msg_caption_warn, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                _borderWidth = value;
            }
        }

        /// <summary>
        /// 테두리 선 보이기 여부를 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 테두리 선 보이기 여부
        /// </value>
        /// <seealso cref="IBorderControl" />
        [Category("Appearance")]
        [AttributeName("border-visible")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Browsable(true)]
        [DisplayName("테두리 선 보이기")]
        public bool BorderVisible { get; set; }

        #endregion

        #region 배경색

        /// <summary>
        /// 배경색을 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 배경색
        /// </value>
        [AttributeName("background-color")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        [DisplayName("배경색")]
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }

        /// <summary>
        /// 배경색 보이기 여부를 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 배경색 보이기 여부
        /// </value>
        [AttributeName("background-color-visible")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.Both)]
        [Category("Appearance")]
        [DisplayName("배경색 적용")]
        public bool BackgroundColorVisible
        {
            get { return _backgroundColorVisible; }
            set { _backgroundColorVisible = value; }
        }

        #endregion

        #region 여백
        /// <summary>
        /// 여백을 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 여백
        /// </value>
        [Category("Appearance")]
        [AttributeName("margin")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("여백")]
        public virtual Padding Margin
        {
            get { return _margin; }
            set { _margin = value; }
        }
        #endregion

        #region 동적 속성 변경

        /// <summary>
        /// 조건에 따라 동적 속성을 변경할 JSON을 설정, 가져 옵니다.
        /// </summary>
        /// <value>
        /// 조건에 따라 동적 속성을 변경할 JSON
        /// </value>
        [Category("Behavior")]
        [AttributeName("change-controls-value-by-condition")]
        [DynamicPropertyTarget(DynamicPropertyTargetMode.None)]
        [DisplayName("동적 속성 변경")]
        [Editor(typeof(ChangeDynamicValueByConditionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(ChangeDynamicValueByConditionConverter))]
        public virtual string ChangeControlsValueByCondition
        {
            get { return _changeControlsValueByCondition; }
            set { _changeControlsValueByCondition = value; }
        }
        #endregion

        /// <summary>
        /// 이 컨트롤의 ID에 포커스를 줍니다.
        /// </summary>
        public void FocusID()
        {
            // Focus moves only when the host is a PageViewBase whose parent implements IViewer. In
            // any other arrangement the call does nothing.
            var view = GetHostControl() as PageViewBase;
            if (view != null)
            {
                var v = view.Parent as IViewer;
                if (v != null)
                {
                    // The viewer is asked to focus by Id, so the field needs a usable Id for this
                    // to find it.
                    v.FocusId(Id);
                }
            }
        }
    }
}
