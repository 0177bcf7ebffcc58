using System.Collections.Generic;
using ZalraRia.eForm.Base.Controls.TableInnerType;

namespace ZalraRia.eForm.Base.Controls.TableProcess
{
    /// <summary>
    /// 테이블의 행렬 크기 합계를 구하는 class.
    /// </summary>
    public static class ProcessTableCellSum
    {
        /// <summary>
        /// startIndex의 Column부터 endIndex의 Column 앞까지 폭의 합을 얻는다. includeEndIndex가
        /// true이면 endIndex의 Column도 더한다. 예: 폭 100, 50, 70에서 (0, 2, false)는 150.
        /// </summary>
        public static int Column(List<Column> columns, int startIndex, int endIndex, bool includeEndIndex)
        {
            int lastIndex = includeEndIndex ? endIndex : endIndex - 1;
            int sum = 0;

            for (int i = startIndex; i <= lastIndex; i++)
            {
                sum += columns[i].Width;
            }

            return sum;
        }
    }
}
