/*
 * Converts between comma-separated text files and two-dimensional arrays. Import reads every line
 * first, sizes the array from the field count of the first line, then fills it row by row. Export
 * walks rows and columns, joining each row's values with commas. Import reports failure by
 * returning null or a partly filled array, while export closes its writer and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Jalvelin.MDO
{
    public class Utility
    {
        /// <summary>
        /// Import from .CSV file. First record must be meta data, first record determine how many data item present in each record.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>Return a 2 dim array of string data type</returns>
        public static Array ImportFromCSV(string fileName)
        {
            Array outputData = null;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fileName);

                List<string> rawInputData = new List<string>();
                int recordNumber = 0;
                int dataItemNumber = 0;
                while (!sr.EndOfStream)
                {
                    rawInputData.Add(sr.ReadLine());
                }

                string[] dataItem;
                // An empty file makes this index throw, and the catch turns that into a null
                // result.
                dataItem = rawInputData[0].Split(',');
                // The column count comes from the first line only. For "a,b,c" followed by "d,e",
                // the array is 2 by 3 and cell [1,2] stays null. A later line with more fields
                // than the first throws on SetValue, ending the import with the rows filled so
                // far.
                outputData = Array.CreateInstance(typeof(object), rawInputData.Count, dataItem.Length);
                foreach (string buffer in rawInputData)
                {
                    dataItem = buffer.Split(',');
                    dataItemNumber = 0;
                    foreach (string item in dataItem)
                    {
                        outputData.SetValue(item, recordNumber, dataItemNumber++);
                    }
                    recordNumber++;
                }
                sr.Close();
            }
            catch (Exception)
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            return outputData;
        }

        /// <summary>
        /// Exported 2 dimensions array to csv file format.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public static void ExportToCSV(string fileName, Array data)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(fileName);

                int dim2 = data.GetLength(1);
                int rowCount = data.GetLength(0);

                // An array with zero columns still creates or overwrites the file but writes no
                // lines.
                if (dim2 > 0)
                {
                    for (int x = 0; x < rowCount; x++)
                    {
                        StringBuilder buffer = new StringBuilder();
                        for (int y = 0; y < dim2; y++)
                        {
                            // Each value is written through its string form. A null cell adds
                            // nothing, which leaves two adjacent commas.
                            buffer.Append(data.GetValue(x, y));
                            if (y != dim2 - 1)
                            {
                                buffer.Append(',');
                            }
                        }
                        sw.WriteLine(buffer);
                    }
                }
                sw.Close();
            }
            catch (Exception)
            {
                if (sw != null)
                {
                    sw.Close();
                }
                throw;
            }
        }
    }
}
