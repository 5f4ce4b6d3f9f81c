/*
 * Holds one chart point that pairs an infected-person count with an infection speed value. The
 * constructor sets both, and they stay writable through public setters.
 */
namespace COVID_19_Analysis_Android
{
    internal class ChartData1
    {
        public int NumberOfInfectedPeople { get; set; }
        public double IncreaseSpeedOfInfected { get; set; }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="NumberOfInfectedPeople"></param>
        /// <param name="IncreaseSpeedOfInfected"></param>
        public ChartData1(int NumberOfInfectedPeople, double IncreaseSpeedOfInfected)
        {
            this.NumberOfInfectedPeople = NumberOfInfectedPeople;
            this.IncreaseSpeedOfInfected = IncreaseSpeedOfInfected;
        }
    }
}
