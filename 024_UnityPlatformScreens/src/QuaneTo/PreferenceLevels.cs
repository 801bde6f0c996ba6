/*
 * Maps five preference labels to byte levels 1 through 5, converts between label and level in both
 * directions, and lists the labels.
 */
using System.Collections.Generic;

namespace QuaneTo
{
    public class PreferenceLevels
    {
        private Dictionary<string, byte> m_levels = new Dictionary<string, byte>();

        public PreferenceLevels()
        {
            m_levels.Add("Never", 1);
            m_levels.Add("Least Preferred", 2);
            m_levels.Add("No Preference", 3);
            m_levels.Add("Preferred", 4);
            m_levels.Add("Always Preferred", 5);
        }

        public byte GetLevel(string lvl)
        {
            byte level = 0;

            // TryGetValue sets level to 0 on a miss, so an unknown label such as "Maybe" yields 0.
            m_levels.TryGetValue(lvl, out level);
            return level;
        }

        public string GetLevel(byte lvl)
        {
            // Linear scan over the pairs; a level outside 1–5, such as 0, finds no match and
            // returns null.
            foreach (var item in m_levels)
            {
                if (item.Value == lvl)
                    return item.Key;
            }

            return null;
        }

        public string[] Levels()
        {
            string[] retLvls = new string[m_levels.Count];

            m_levels.Keys.CopyTo(retLvls, 0);

            return retLvls;
        }
    }
}
