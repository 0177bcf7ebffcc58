/*
 * Loads one template control per control type from an XML definition and hands out clones of those
 * templates, so a newly placed control starts with its default property values. The constructor
 * reads ControlDefaultProperties.xml from the application base directory, or from the embedded
 * resource when that file does not exist. It builds a control for each "control" element and
 * stores it in the field for its ControlType. GetMatchControl then clones the stored template. For
 * the select and table types it also assembles children from the template's first child or first
 * cells.
 */
using System;
using System.Reflection;
using System.Xml;
using System.IO;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base
{
    public class DefaultControlInfo
    {
        private static DefaultControlInfo _instance = null;
        /// <summary>
        /// Builds the shared object on the first call, which runs the whole XML load, and returns
        /// that same object on later calls; the public constructor still lets callers build
        /// separate instances, each of which reloads the XML.
        /// </summary>
        public static DefaultControlInfo Instance()
        {
            if (_instance == null)
            {
                _instance = new DefaultControlInfo();
            }
            return _instance; 
        }
        public DefaultControlInfo()
        {
            XmlDocument defaultProperties = new XmlDocument();
            // The file on disk is checked first, so a copy placed next to the executable overrides
            // the defaults embedded in the assembly.
            FileInfo defaultPropertyFileInfo = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "ControlDefaultProperties.xml");
            if (defaultPropertyFileInfo.Exists)
            {
                defaultProperties.Load(AppDomain.CurrentDomain.BaseDirectory + "ControlDefaultProperties.xml");
            }
            else
            {
                using(
                    Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ZalraRia.eForm.Base.ControlDefaultProperties.xml")){
                        defaultProperties.Load(stream);
                    }
            }
            // The root element must be named "controls", and only its direct "control" children
            // are read; if there is no such root, SelectSingleNode returns null and the next line
            // throws a NullReferenceException.
            XmlNode controlsNode = defaultProperties.SelectSingleNode("controls");
            foreach (XmlNode controlNode in controlsNode.SelectNodes("control"))
            {
                XmlElement controlElement = controlNode as XmlElement;
                // Non-element nodes are skipped.
                if (controlElement != null)
                {
                    // The "control-type" attribute picks the concrete class, and InitializeObject
                    // then fills that object's properties from the same element.
                    Document.ControlBase newControl = Document.ControlBase.CreateControl(controlElement.GetAttribute("control-type"));
                    newControl.InitializeObject(controlElement);
                    // A later element of the same type overwrites an earlier one, so the last
                    // definition in the file wins.
                    SetMatchControl(newControl);
                }
            }
        }

        /// <summary>
        /// Stores a loaded template in the field for its ControlType. Unknown types hit the default
        /// branch and are dropped. The "as" cast leaves the field null if the created object is not
        /// of the expected class.
        /// </summary>
        private void SetMatchControl(Document.ControlBase newControl)
        {
            String controlType = newControl.ControlType;
            switch (controlType)
            {
                case "InlineLabel":
                    _inlineLable = newControl as InlineLabel;
                    break;
                case "InlineTextEdit":
                    _inlineTextEdit = newControl as InlineTextEdit;
                    break;
                case "TextContents":
                    _textContents = newControl as TextContents;
                    break;
                case "MultilineTextEdit":
                    _multilineTextEdit = newControl as MultilineTextEdit;
                    break;
                case "RectangleShape":
                    _rectangleShape = newControl as RectangleShape;
                    break;
                case "LineShape":
                    _lineShape = newControl as LineShape;
                    break;
                case "ImageBox":
                    _imageBox = newControl as ImageBox;
                    break;
                case "Camera":
                    _camera = newControl as Camera;
                    break;
                case "TBarCode":
                    _tBarCode = newControl as TBarCode;
                    break;
                case "BarCode":
                    _barCode = newControl as BarCode;
                    break;
                case "DataMatrix":
                    _dataMatrix = newControl as DataMatrix;
                    break;
                case "QrCode":
                    _qrCode = newControl as QrCode;
                    break;
                case "SignatureInput":
                    _signatureInput = newControl as SignatureInput;
                    break;
                case "DatePicker":
                    _datePicker = newControl as DatePicker;
                    break;
                case "DropDownSelect":
                    _dropDownSelect = newControl as DropDownSelect;
                    break;
                case "PopupHelper":
                    _popupHelper = newControl as PopupHelper;
                    break;
                case "CheckSelect":
                    _checkSelect = newControl as CheckSelect;
                    break;
                case "RadioSelect":
                    _radioSelect = newControl as RadioSelect;
                    break;
                case "GroupBox":
                    _groupBox = newControl as GroupBox;
                    break;
                case "TableLayout":
                    _tableLayout = newControl as TableLayout;
                    break;
                case "MediaPlayer":
                    _mediaPlayer = newControl as MediaPlayer;
                    break;
                case "ExternalGroup":
                    _externalGroup = newControl as ExternalGroup;
                    break;
                case "FingerPrintScaner":
                    _fingerPrintScaner = newControl as FingerPrintScaner;
                    break;
                case "IdentityCardCamera":
                    _identityCardCamera = newControl as IdentityCardCamera;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a fresh clone of the template for controlType, or null for a name it does not
        /// know. A known type whose template was never loaded throws on Clone. rowCnt and colCnt
        /// are used only for "TableLayout".
        /// </summary>
        public Document.ViewElementBase GetMatchControl(String controlType, Int32 rowCnt = 0, Int32 colCnt = 0)
        {
            switch (controlType)
            {
                case "InlineLabel":
                    return _inlineLable.Clone() as Document.ControlBase;
                case "InlineTextEdit":
                    return _inlineTextEdit.Clone() as Document.ControlBase;
                case "TextContents":
                    return _textContents.Clone() as Document.ControlBase;
                case "MultilineTextEdit":
                    return _multilineTextEdit.Clone() as Document.ControlBase;
                case "RectangleShape":
                    return _rectangleShape.Clone() as Document.ControlBase;
                case "LineShape":
                    return _lineShape.Clone() as Document.ControlBase;
                case "ImageBox":
                    return _imageBox.Clone() as Document.ControlBase;
                case "Camera":
                    return _camera.Clone() as Document.ControlBase;
                case "TBarCode":
                    return _tBarCode.Clone() as TBarCode;
                case "BarCode":
                    return _barCode.Clone() as BarCode;
                case "DataMatrix":
                    return _dataMatrix.Clone() as DataMatrix;
                case "QrCode":
                    return _qrCode.Clone() as QrCode;
                case "SignatureInput":
                    return _signatureInput.Clone() as Document.ControlBase;
                case "DatePicker":
                    return _datePicker.Clone() as Document.ControlBase;
                case "DropDownSelect":
                    return _dropDownSelect.Clone() as Document.ControlBase;
                case "PopupHelper":
                    return _popupHelper.Clone() as Document.ControlBase;
                case "CheckSelect":
                    // The new select gets one child: a clone of the template's first check box,
                    // re-parented to the new select. This requires the template's ControlList to
                    // hold at least one item.
                    CheckSelect checkSelect = _checkSelect.Clone() as CheckSelect;
                    CheckBox checkChild = _checkSelect.ControlList[0].Clone() as CheckBox;
                    checkChild.ParentElement = checkSelect;
                    checkSelect.ControlList.Add(checkChild);
                    return checkSelect;
                // "CheckBox" and "RadioButton" have no template field of their own; each is cloned
                // from the first child of the matching select template.
                case "CheckBox":
                    return _checkSelect.ControlList[0].Clone() as CheckBox;
                case "RadioSelect":
                    // Same pattern as CheckSelect: a single cloned radio button is parented to the
                    // new select.
                    RadioSelect radioSelect = _radioSelect.Clone() as RadioSelect;
                    RadioButton radioChild = _radioSelect.ControlList[0].Clone() as RadioButton;
                    radioChild.ParentElement = radioSelect;
                    radioSelect.ControlList.Add(radioChild);
                    return radioSelect;
                case "RadioButton":
                    return _radioSelect.ControlList[0].Clone() as RadioButton;
                case "GroupBox":
                    return _groupBox.Clone() as Document.ControlBase;
                case "TableLayout":
                    TableLayout tableLayout = _tableLayout.Clone() as TableLayout;

                    // Every generated row copies the height of the template's first row, and every
                    // generated cell clones the template's first cell.
                    Controls.TableInnerType.Row sourceRow = _tableLayout.Rows[0];

                    Controls.TableInnerType.Cell sourceCell = _tableLayout.Rows[0].Cells[0] as Controls.TableInnerType.Cell;
                    // With a 50×20 template cell and rowCnt 3, colCnt 4, the table becomes 200×60.
                    // With the default counts of 0, the size is 0×0 and no rows are added.
                    tableLayout.Size = new System.Drawing.Size(sourceCell.Size.Width * colCnt, sourceRow.Height * rowCnt);

                    for (int i = 0; i < rowCnt; i++) {
                        Controls.TableInnerType.Row newRow = new Controls.TableInnerType.Row();
                        newRow.Height = sourceRow.Height;
                        newRow.ParentElement = tableLayout;
                        for (int j = 0; j < colCnt; j++)
                        {
                            Controls.TableInnerType.Cell newCell = sourceCell.Clone() as Controls.TableInnerType.Cell;
                            // Each cell gets a new Guid so no two cells share the template cell's
                            // Id.
                            newCell.Id = Guid.NewGuid().ToString();
                            newCell.ParentElement = newRow;
                            // Cells are laid out on a grid from their own size. With the 50×20
                            // cell, row i=2, column j=3 lands at (150, 40).
                            newCell.Location = new System.Drawing.Point(newCell.Size.Width * j, newCell.Size.Height * i);
                            newRow.Cells.Add(newCell);
                        }

                        tableLayout.Rows.Add(newRow);
                    }

                    // Called only after all rows and cells have been added to the table.
                    tableLayout.SetColumns();
                    return tableLayout;
                case "Cell":
                    // A standalone cell is also cloned from the first template cell and given a
                    // fresh Guid Id.
                    Controls.TableInnerType.Cell cell = _tableLayout.Rows[0].Cells[0].Clone() as Controls.TableInnerType.Cell;
                    cell.Id = Guid.NewGuid().ToString();
                    return cell;
                case "DummyCell":
                    // The dummy cell is the second cell of the template's first row, so that row
                    // must hold at least two cells.
                    return _tableLayout.Rows[0].Cells[1].Clone() as Controls.TableInnerType.DummyCell;
                case "MediaPlayer":
                    return _mediaPlayer.Clone() as Document.ControlBase;
                case "ExternalGroup":
                    return _externalGroup.Clone() as Document.ControlBase;
                case "FingerPrintScaner":
                    return _fingerPrintScaner.Clone() as FingerPrintScaner;
                case "IdentityCardCamera":
                    return _identityCardCamera.Clone() as IdentityCardCamera;
                default:
                    return null;
            }
        }

        /// <summary>
        /// One template per control type. Each stays null until a "control" element of that type is
        /// loaded.
        /// </summary>
        private InlineLabel _inlineLable;
        private InlineTextEdit _inlineTextEdit;
        private TextContents _textContents;
        private MultilineTextEdit _multilineTextEdit;
        private RectangleShape _rectangleShape;
        private LineShape _lineShape;
        private ImageBox _imageBox;
        private Camera _camera;
        private TBarCode _tBarCode;
        private BarCode _barCode;
        private DataMatrix _dataMatrix;
        private QrCode _qrCode;
        private SignatureInput _signatureInput;
        private DatePicker _datePicker;
        private DropDownSelect _dropDownSelect;
        private PopupHelper _popupHelper;
        private CheckSelect _checkSelect;
        private RadioSelect _radioSelect;
        private GroupBox _groupBox;
        private TableLayout _tableLayout;
        private MediaPlayer _mediaPlayer;
        private ExternalGroup _externalGroup;
        private FingerPrintScaner _fingerPrintScaner;
        private IdentityCardCamera _identityCardCamera;
    }
}
