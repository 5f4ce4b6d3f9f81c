/*
 * Holds the loaded data split into lines and headers, with per-row dates, elapsed day counts,
 * prefecture names, sort keys, and the Person and Prefecture arrays. Every array property starts
 * empty rather than null, while the Person and Prefecture fields start null. Clone and ShallowCopy
 * share all arrays with the source. DeepCopy gives the copy its own arrays, but the elements
 * inside Person and Prefecture are duplicated only if those types are value types.
 */
using System;

namespace COVID_19_Analysis_Android
{
    /// <summary>
    /// 取得したデータとその他を保持する.
    /// </summary>
    internal class Data : ICloneable
    {
        /// <summary>
        /// ファイル拡張子.
        /// </summary>
        public string FileExtension { get; set; } = "";

        /// <summary>
        /// 実際のデータLine分割後.
        /// </summary>
        public string[] RealDataPart { get; set; } = new string[0];

        /// <summary>
        /// 2つ目のファイル（NHK の国内の日ごとのデータ）のLine分割後.
        /// </summary>
        public string[] RealDataPart2 { get; set; } = new string[0];

        /// <summary>
        /// 行ごとのヘッダ.
        /// </summary>
        public string[] Header { get; set; } = new string[0];

        /// <summary>
        /// 2つ目のファイル（NHK の国内の日ごとのデータ）のヘッダ.
        /// </summary>
        public string[] Header2 { get; set; } = new string[0];

        /// <summary>
        /// 都道府県名.
        /// </summary>
        public string[] PrefectureName { get; set; } = new string[0];

        /// <summary>
        /// 都道府県名（ソート用文字列）.
        /// </summary>
        public string[] OutputOrder { get; set; } = new string[0];

        public int[] OutputOrderNumber { get; set; } = new int[0];

        /// <summary>
        /// 各行の情報の日.
        /// </summary>
        public DateTime[] DateList { get; set; } = new DateTime[0];

        /// <summary>
        /// 行ごとの東京第1号感染者が判明した日からの経過日数.
        /// </summary>
        public int[] NumberOfDaysElapsedOrigin { get; set; } = new int[0];

        /// <summary>
        /// 感染者のデータを保持.
        /// </summary>
        public Person[] Person;

        /// <summary>
        /// 都道府県データを保持.
        /// </summary>
        public Prefecture[] Prefecture;

        /// <summary>
        /// オブジェクトの複製.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies each field as is, so the copy points at the same arrays as
            // this object.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Shallow コピー.
        /// </summary>
        /// <returns></returns>
        public Data ShallowCopy()
        {
            return (Data)this.Clone();
        }

        /// <summary>
        /// Deep コピー.
        /// </summary>
        /// <returns></returns>
        public Data DeepCopy()
        {
            Data other = (Data)this.Clone();
            // Person and Prefecture have no initializer, so DeepCopy throws a
            // NullReferenceException if either is still null when it is called.
            other.Person = (Person[])Person.Clone();
            other.Prefecture = (Prefecture[])Prefecture.Clone();
            // Each array is cloned into a new array of the same length, so replacing an element in
            // the copy leaves this object's array unchanged.
            other.RealDataPart = (string[])RealDataPart.Clone();
            other.RealDataPart2 = (string[])RealDataPart2.Clone();
            other.Header = (string[])Header.Clone();
            other.Header2 = (string[])Header2.Clone();
            other.PrefectureName = (string[])PrefectureName.Clone();
            other.OutputOrder = (string[])OutputOrder.Clone();
            other.OutputOrderNumber = (int[])OutputOrderNumber.Clone();
            other.DateList = (DateTime[])DateList.Clone();
            other.NumberOfDaysElapsedOrigin = (int[])NumberOfDaysElapsedOrigin.Clone();
            return other;
        }
    }
}
