namespace ZalraRia.eForm.Base.Controls.TableInnerType
{
    /// <summary>
    /// 테이블 리스트 표시시 다음 페이지로 넘어가는 간격을 결정하는 정보 클래스
    /// </summary>
    public class DummyCellMoveSpaceInfo
    {
        /// <summary>
        /// 이동해야할 간격 횟수
        /// </summary>
        public int MoveSpaceCount { get; set; }

        /// <summary>
        /// 이동해야할 간격 단위 길이
        /// </summary>
        public int MoveSpaceWidth { get; set; }

        /// <summary>
        /// 나머지 길이에서 이동하는 여분 길이
        /// </summary>
        public int MoveSpaceLastWidth { get; set; }

        /// <summary>
        /// 미세 조정이 필요한지를 나타내는 여부
        /// </summary>
        public bool LineCorrect { get; set; }

        /// <summary>
        /// 줄어든 길이가 필요한지 여부
        /// </summary>
        public bool DecreaseMove { get; set; }
    }
}
