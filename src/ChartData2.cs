namespace COVID_19_Analysis_Android
{
    /// <summary>
    /// グラフ情報表示用データ.
    /// </summary>
    internal class ChartData2
    {
        /// <summary>
        /// 第１号感染者判明日からの経過日数.
        /// </summary>
        public int NumberOfDaysElapsedFromFirst { get; set; }

        /// <summary>
        /// 感染者数.
        /// </summary>
        public int NumberOfInfectedPeople { get; set; }

        /// <summary>
        /// 初期化.
        /// </summary>
        /// <param name="NumberOfDaysElapsedFromFirst"></param>
        /// <param name="NumberOfInfectedPeople"></param>
        public ChartData2(int NumberOfDaysElapsedFromFirst, int NumberOfInfectedPeople)
        {
            // Values are stored as given, with no range check, so negative day or case counts are
            // kept as-is.
            this.NumberOfDaysElapsedFromFirst = NumberOfDaysElapsedFromFirst;
            this.NumberOfInfectedPeople = NumberOfInfectedPeople;
        }
    }
}
