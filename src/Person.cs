/*
 * Holds one record of a number, a fixed date and a consultation prefecture string, all set through
 * the constructor.
 */
using System;

namespace COVID_19_Analysis_Android
{
	class Person
    {
        public int Number { get; set; } = 0;
        /// <summary>
        /// The constructor overwrites this default.
        /// </summary>
        public DateTime FixedDate { get; set; } = new System.DateTime(2020, 1, 1);
        public string ConsultationPrefectures { get; set; } = "";

        //コンストラクタ
        public Person(int Number, DateTime FixedDate, string ConsultationPrefectures)
        {
            this.Number = Number;
            this.FixedDate = FixedDate;
            this.ConsultationPrefectures = ConsultationPrefectures;
        }
    }
}
