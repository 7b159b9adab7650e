/*
 * Lists stored connections and queries from the folder layout under a model path: each subfolder
 * is a connection, and each file in it is a query. Both methods return an empty array on any
 * exception.
 */
using System;
using System.Collections;
using System.IO;

namespace Korzh.EasyQueryBuilder
{
    internal class Storage
    {
        //Connections

        public static string[] GetConnectionList(string modelPath)
        {
            try
            {
                // Only direct subfolders are returned, not nested ones.
                string[] result = Directory.GetDirectories(modelPath);
                for (int i = 0; i < result.Length; i++)
                {
                    // Keeps only the folder name, so "C:\Models\Sales" (or "/models/Sales")
                    // becomes "Sales". It cuts at this system's directory separator.
                    result[i] = result[i].Substring(result[i].LastIndexOf(Path.DirectorySeparatorChar) + 1);
                }
                return result;
            }
            catch
            {
                // A missing or unreadable path yields an empty list.
                return new string[] {};
            }
        }

        //Queries

        public static string[] GetQueryList(string modelPath, string modelName)
        {
            try
            {

                ArrayList queriesList = new ArrayList();

                string[] queries = Directory.GetFiles(Path.Combine(modelPath,modelName));
                // Walks the files backwards, so the names come out in reverse of GetFiles order.
                for (int i = queries.Length - 1; i >= 0; i--)
                {
                    // Skips any file whose full path contains "__$$" anywhere.
                    if (!queries[i].Contains("__$$"))
                        queriesList.Add(Path.GetFileNameWithoutExtension(queries[i]));
                }
                return (string[]) queriesList.ToArray(typeof (string));
            }
            catch
            {
                return new string[] {};
            }
        }

    }
	
}
