/*
 * Abstract base for the table cell elements stored as "cell", holding the cell-type attribute and
 * the column the cell belongs to. Its factory builds a concrete cell by resolving that cell-type
 * string to a class in this namespace through reflection.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    [ElementName("cell")]
    public abstract class CellBase : ViewElementBase
    {
        private string _cellType;
        private Column _parentColumn;

        [Browsable(false)]
        [AttributeName("cell-type")]
        public string CellType
        {
            get { return _cellType; }
            set { _cellType = value; }
        }

        [Browsable(false)]
        public Column ParentColumn
        {
            get { return _parentColumn; }
            set { _parentColumn = value; }
        }

        public static CellBase CreateCell(string cellType)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            // "DummyCell" resolves to ZalraRia.eForm.Base.Controls.TableInnerType.DummyCell in
            // this assembly. An unknown name makes GetType return null, so CreateInstance throws.
            // A type that isn't a CellBase yields null.
            return Activator.CreateInstance(assembly.GetType(string.Format("ZalraRia.eForm.Base.Controls.TableInnerType.{0}", cellType))) as CellBase;
        }
    }
}
