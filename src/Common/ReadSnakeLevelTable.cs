/*
 * Turns the snake level table into a map from level to its alternate index, skipping row 0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
    public class ReadSnakeLevelTable : ReadTable
    {
        public Dictionary<int, int> orderedLevelID;

        public ReadSnakeLevelTable(string path) : base(path)
        {
            orderedLevelID = new Dictionary<int, int>();
            for (int i = 1; i < this.DataArray.GetLength(0); ++i)
            {
                // Both fields must parse as integers, and a repeated level makes Dictionary.Add
                // throw.
                int level = int.Parse(this.DataArray[i][0]);
                int alterIndex = int.Parse(this.DataArray[i][1]);
                orderedLevelID.Add(level, alterIndex);
            }
        }


    }
}
