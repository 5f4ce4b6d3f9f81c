/*
 * Holds one prefecture's row of figures as plain get/set properties with no logic.
 */
namespace COVID_19_Analysis_Android
{
    class TableItem
    {
        public string PrefectureName { get; set; }
        public int InfectedTotal { get; set; }
        public int DailyPre { get; set; }
        public int Daily { get; set; }
        public double InfectedSpeed { get; set; }
    }
}
