/*
 * Stores one prefecture's two names and five numeric series, with two copy modes: ShallowCopy
 * shares the series arrays with the original, while DeepCopy gives the copy its own arrays so
 * element edits stay separate.
 */
using System;

namespace COVID_19_Analysis_Android
{
	class Prefecture : ICloneable
	{
        public string   Name                            { get; set; } = "";
        public string   NameSub                         { get; set; } = "";
        /// <summary>
        /// Defaults are empty arrays rather than null, which DeepCopy depends on because it calls
        /// Clone on each array.
        /// </summary>
        public int[]    NumberOfDaysElapsedFromFirst    { get; set; } = new int[0];
        public int[]    NumberOfInfectedPeople          { get; set; } = new int[0];
        public int[]    NumberOfInfectedPeopleDaily     { get; set; } = new int[0];
        public double[] IncreaseSpeedOfInfected         { get; set; } = new double[0];
        public double[] IncreaseSpeedOfInfectedByTotal  { get; set; } = new double[0];

        //コンストラクタ
        public Prefecture(string Name, string NameSub, int[] NumberOfDaysElapsedFromFirst,
                            int[] NumberOfInfectedPeople, int[] NumberOfInfectedPeopleDaily,
                            double[] IncreaseSpeedOfInfected, double[] IncreaseSpeedOfInfectedByTotal)
        {
            this.Name = Name;
            this.NameSub = NameSub;
            // The caller's arrays are stored by reference, so later changes to their elements by
            // the caller show here too.
            this.NumberOfDaysElapsedFromFirst = NumberOfDaysElapsedFromFirst;
            this.NumberOfInfectedPeople = NumberOfInfectedPeople;
            this.NumberOfInfectedPeopleDaily = NumberOfInfectedPeopleDaily;
            this.IncreaseSpeedOfInfected = IncreaseSpeedOfInfected;
            this.IncreaseSpeedOfInfectedByTotal = IncreaseSpeedOfInfectedByTotal;
        }

        public object Clone()
        {
            // MemberwiseClone copies each field as is, so both strings and all five array
            // references are shared with the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// 値型・参照型に関係なく通常は参照（値型にしてもぜんぜん反映されなかった）。明示的に値渡しするときのみShallowCopy()を使う
        /// 全部参照型でいいんだけど、普通にデータコピーとかしたくなってこんな中途半端な形になった
        /// </summary>
        public Prefecture ShallowCopy()
        {
            return (Prefecture)this.Clone();
        }

        /// <summary>
        /// 値型や文字列だけではなく、参照型やリストが含まれていてもディープコピーを可能
        /// </summary>
        public Prefecture DeepCopy()
        {
            // Starting from a memberwise clone carries over both names. Each array is then
            // replaced by its own Clone, so setting p.NumberOfInfectedPeople[0] = 5 on a copy of
            // {1, 2} leaves the original at {1, 2}.
            Prefecture p = (Prefecture)Clone();

            //値型の配列
            p.NumberOfDaysElapsedFromFirst = (int[])NumberOfDaysElapsedFromFirst.Clone();
            p.NumberOfInfectedPeople = (int[])NumberOfInfectedPeople.Clone();
            p.NumberOfInfectedPeopleDaily = (int[])NumberOfInfectedPeopleDaily.Clone();
            p.IncreaseSpeedOfInfected = (double[])IncreaseSpeedOfInfected.Clone();
            p.IncreaseSpeedOfInfectedByTotal = (double[])IncreaseSpeedOfInfectedByTotal.Clone();

            return p;
        }
    }
}
