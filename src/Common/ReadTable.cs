/*
 * Loads a text asset from Resources and splits it into rows on carriage returns and into fields on
 * commas.
 */
using UnityEngine;

namespace Common
{
    public class ReadTable
    {
        protected string[][] dataArray;

        public ReadTable(string path)
        {
            TextAsset textAsset = Resources.Load<TextAsset>(path);

            string[] lineArray = textAsset.text.Split('\r');
            dataArray = new string[lineArray.Length][];
            for (int i = 0; i < lineArray.Length; i++)
            {
                dataArray[i] = lineArray[i].Split(',');
                // With CRLF text, each row after the first starts with the leftover newline; only
                // the first field is stripped of it.
                dataArray[i][0] = dataArray[i][0].Replace("\n", string.Empty);
            }
        }

        public string[][] DataArray
        {
            get
            {
                return dataArray;
            }
        }

    }
}
