/*
 * Holds one record of cutting statistics: start and stop timestamps, time totals split by
 * activity, travelled distances, an average speed and counts of loci, ICut and punch operations.
 * Every field is public and read and written directly; a new instance starts with all numbers at
 * zero.
 */
using System;

namespace CutControl
{
    public class Report_MonthDay
    {
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so both timestamps hold that value until they
        /// are assigned.
        /// </summary>
        public DateTime DateTime_Start = new DateTime();
        public DateTime DateTime_Stop = new DateTime();
        public double Time_ALL = 0;
        public double Time_ChangeBed = 0;
        public double Time_Cut = 0;
        public double Time_Additional = 0;

        public double Dis_Locus = 0;
        public double Dis_PTP = 0;
        public double Speed_Average = 0;

        public double Dis_X = 0;

        public double Dis_Paint = 0;
        public double Time_Paint = 0;

        public int Num_Locus = 0;
        public int Num_ICut = 0;
        public int Num_Punch = 0;

        /// <summary>
        /// Repeats the field initializers, so a fresh instance holds the same zero values whichever
        /// way it is built.
        /// </summary>
        public Report_MonthDay()
        {
            this.DateTime_Start = new DateTime();
            this.DateTime_Stop = new DateTime();
            this.Time_ALL = 0;
            this.Time_ChangeBed = 0;
            this.Time_Cut = 0;
            this.Time_Paint = 0;
            this.Time_Additional = 0;

            this.Dis_Locus = 0;
            this.Dis_PTP = 0;
            this.Dis_X = 0;
            this.Dis_Paint = 0;
            this.Speed_Average = 0;

            this.Num_Locus = 0;
            this.Num_ICut = 0;
            this.Num_Punch = 0;

        }

    }
}
