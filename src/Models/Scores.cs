/*
 * Holds one scoring session in two shapes. Scores, posted to Firebase, keeps each of its ten ends
 * as a list of integers; SQLScores, stored in SQLite, keeps each end as one string. Both carry the
 * minute-precision DTime text and the Username, and the helpers use these two values for every
 * lookup.
 */
using System.Collections.Generic;

namespace BOOSTER.Models
{
    public class Scores
    {
        public string DTime { get; set; }
        public string Username { get; set; }
        public List<int> End1 { get; set; }
        public List<int> End2 { get; set; }
        public List<int> End3 { get; set; }
        public List<int> End4 { get; set; }
        public List<int> End5 { get; set; }
        public List<int> End6 { get; set; }
        public List<int> End7 { get; set; }
        public List<int> End8 { get; set; }
        public List<int> End9 { get; set; }
        public List<int> End10 { get; set; }
    }

    public class SQLScores
    {
        public string DTime { get; set; }
        public string Username { get; set; }
        public string end1 { get; set; }
        public string end2 { get; set; }
        public string end3 { get; set; }
        public string end4 { get; set; }
        public string end5 { get; set; }
        public string end6 { get; set; }
        public string end7 { get; set; }
        public string end8 { get; set; }
        public string end9 { get; set; }
        public string end10 { get; set; }
    }
}
