/*
 * Base for shape controls: each attribute of the XML element is applied to the same-named property
 * while IsLoadingMode is set, then the base initializer receives the same element.
 */
using ZalraRia.eForm.Base.Document;
using System.ComponentModel;
using System.Xml;

namespace ZalraRia.eForm.Base.Controls {
    public abstract class ShapeBase : ControlBase {
        public ShapeBase() {
            
        }

        public override void InitializeObject( XmlElement xmlElement ) {
            IsLoadingMode = true;
            foreach ( XmlAttribute attribute in xmlElement.Attributes ) {
                TypeFormattingUtility.SetObjectValue( this, attribute.Name, attribute.Value );
            }
            IsLoadingMode = false;

            base.InitializeObject( xmlElement );
        }

        /// <summary>
        /// Hidden from the property grid; the behaviour is the base's.
        /// </summary>
        [Browsable( false )]
        public override bool UseFixedTextSpace {
            get{
                return base.UseFixedTextSpace;
            }
            set {
                base.UseFixedTextSpace = value;
            }
        }
    }
}
