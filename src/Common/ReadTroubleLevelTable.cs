/*
 * Builds two maps from the trouble level table, starting at row 3, so the first three rows are
 * skipped.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    public class ReadTroubleLevelTable : ReadTable
    {
        public Dictionary<int, string> troubleLevelColor;
        public Dictionary<int, int> troubleLevelOrder;

        public ReadTroubleLevelTable(string path) : base(path)
        {
            troubleLevelColor = new Dictionary<int, string>();
            troubleLevelOrder = new Dictionary<int, int>();
            for (int i = 3; i < this.DataArray.GetLength(0); ++i)
            {
                int level = int.Parse(this.DataArray[i][0]);
                string color = this.DataArray[i][2];
                troubleLevelColor.Add(level, color);
                int alterIndex = int.Parse(this.DataArray[i][4]);
                // Column 4 is the level's position in the list and maps back to the level number,
                // the reverse of troubleLevelColor's direction. ScrollIndexCallback uses this map
                // to turn a cell number into a level.
                troubleLevelOrder.Add(alterIndex, level);
            }



        }
    }
}
