// PENDING SKELETON: to be written for real
using System;
using System.Collections.Generic;
using ZalraRia.eForm.Base.Controls.TableInnerType;

namespace ZalraRia.eForm.Base.Controls.TableProcess
{
    public static class ProcessTableCellSum
    {
        public static int Column(List<Column> columns, int startIndex, int count, bool isWidth)
        {
            throw new NotImplementedException();
        }
    }
}
