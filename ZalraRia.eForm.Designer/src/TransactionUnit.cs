using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ZalraRia.eForm.Base;
using ZalraRia.eForm.Base.Controls;
using ZalraRia.eForm.Base.Controls.TableInnerType;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Designer
{
    /// <summary>
    /// One undo step: the transaction unit that the design window hands back from its commands.
    /// Each change it holds keeps the state of what it touched before and after, so undo puts the
    /// before states back in reverse order and redo the after states in order.
    /// </summary>
    public class TransactionUnit
    {
        private readonly List<IState> _before = new List<IState>();
        private readonly List<IState> _after = new List<IState>();

        public interface IState
        {
            void Restore();
        }

        /// <summary>
        /// Raised by the first change the unit records, which is when it becomes an undo step.
        /// </summary>
        public event System.EventHandler FirstRecorded;

        public int Count
        {
            get { return _before.Count; }
        }

        public void Add(IState before, IState after)
        {
            if (_before.Count == 0 && FirstRecorded != null)
            {
                FirstRecorded(this, System.EventArgs.Empty);
            }
            _before.Add(before);
            _after.Add(after);
        }

        public void Undo()
        {
            for (int i = _before.Count - 1; i >= 0; i--)
            {
                _before[i].Restore();
            }
        }

        public void Redo()
        {
            foreach (IState state in _after)
            {
                state.Restore();
            }
        }

        /// <summary>
        /// The items of a list (controls of a section, a control or a cell, fields of a field set,
        /// the pages of the body).
        /// </summary>
        public class ListState : IState
        {
            private readonly IList _list;
            private readonly object[] _items;

            public ListState(IList list)
            {
                _list = list;
                _items = new object[list.Count];
                list.CopyTo(_items, 0);
            }

            public void Restore()
            {
                _list.Clear();
                foreach (object item in _items)
                {
                    _list.Add(item);
                }
            }
        }

        /// <summary>
        /// The [AttributeName] properties of an element, the ones a document saves, taken as the
        /// element's clone.
        /// </summary>
        public class ElementState : IState
        {
            private readonly DocumentElementBase _element;
            private readonly DocumentElementBase _values;

            public ElementState(DocumentElementBase element)
            {
                _element = element;
                _values = element.Clone() as DocumentElementBase;
            }

            public void Restore()
            {
                CopyAttributes(_values, _element);
            }

            /// <summary>
            /// Sets on target each saved property whose value differs in source, in declaration
            /// order, so setters with side effects run only for what changed. Whether any differs;
            /// with isApplied false nothing is set.
            /// </summary>
            public static bool CopyAttributes(DocumentElementBase source, DocumentElementBase target, bool isApplied = true)
            {
                bool isChanged = false;
                foreach (PropertyInfo property in target.GetType().GetProperties())
                {
                    if (!property.CanRead || !property.CanWrite
                        || property.GetCustomAttributes(typeof(AttributeNameAttribute), true).Length == 0
                        || !property.DeclaringType.IsInstanceOfType(source))
                    {
                        continue;
                    }
                    object value = property.GetValue(source, null);
                    if (!Equals(value, property.GetValue(target, null)))
                    {
                        isChanged = true;
                        if (isApplied)
                        {
                            property.SetValue(target, value, null);
                        }
                    }
                }
                return isChanged;
            }
        }

        /// <summary>
        /// The grid of a table: its rows with their cells, each cell's saved properties and
        /// controls, and the table's own properties. Restoring puts the parents back and rebuilds
        /// the columns from the rows.
        /// </summary>
        public class TableState : IState
        {
            private readonly TableLayout _table;
            private readonly ElementState _tableValues;
            private readonly List<Row> _rows;
            private readonly List<IState> _parts = new List<IState>();
            private readonly List<IState> _controls = new List<IState>();

            public TableState(TableLayout table)
            {
                _table = table;
                _tableValues = new ElementState(table);
                _rows = new List<Row>(table.Rows);
                foreach (Row row in _rows)
                {
                    _parts.Add(new ElementState(row));
                    _parts.Add(new ListState(row.Cells));
                    foreach (CellBase cellBase in row.Cells)
                    {
                        _parts.Add(new ElementState(cellBase));
                        Cell cell = cellBase as Cell;
                        if (cell != null)
                        {
                            _parts.Add(new ListState(cell.ControlList));
                            cell.ControlList.ForEach(control => _controls.Add(new ElementState(control)));
                        }
                    }
                }
            }

            public void Restore()
            {
                _tableValues.Restore();
                _table.Rows = new List<Row>(_rows);
                _parts.ForEach(part => part.Restore());
                foreach (Row row in _rows)
                {
                    foreach (CellBase cellBase in row.Cells)
                    {
                        cellBase.ParentElement = row;
                        Cell cell = cellBase as Cell;
                        if (cell != null)
                        {
                            cell.ControlList.ForEach(control => control.ParentElement = cell);
                        }
                    }
                }
                _controls.ForEach(control => control.Restore());
                _table.SetMasterCellOfDummyCell();
                _table.SetColumns();
                _table.SelectedCellList.Clear();
            }
        }
    }
}
