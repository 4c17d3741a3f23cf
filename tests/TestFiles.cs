/*
 * Builds and reads back the files a ViceDisplay run finds in the test binaries' base directory:
 * two SQLite stores, the settings XML, an ini file and a media folder. Reset deletes the four
 * files and the media folder and recreates that folder empty, so it comes before the other writers
 * in each test. WriteXml, Sql, Picture and Video then lay out content, and Scalar queries a store.
 * Each call opens its own connection or file, so no state is held between calls.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// The stores that ViceDisplay reads beside its executable, laid out anew for each test.
    /// </summary>
    public static class TestFiles
    {
        /// <summary>
        /// Shares ViceRun's directory, so every path below sits in the base directory the program
        /// is started from.
        /// </summary>
        public static readonly string Dir = ViceRun.Dir;
        public static readonly string ItemDb = Path.Combine(Dir, "item.db");
        public static readonly string TdDb = Path.Combine(Dir, "AppData\\cloudpos.db");
        public static readonly string Xml = Path.Combine(Dir, "ViceSetting.xml");
        public static readonly string Zm9Ini = Path.Combine(Dir, "zm9.ini");
        public static readonly string Media = Path.Combine(Dir, "test-media");

        public static void Reset()
        {
            // File.Delete raises no error for a missing file as long as its folder exists.
            foreach (string file in new[] { ItemDb, TdDb, Xml, Zm9Ini })
            {
                File.Delete(file);
            }
            // The media folder is deleted recursively and recreated empty, since Picture and Video
            // write into it without creating it.
            if (Directory.Exists(Media))
            {
                Directory.Delete(Media, true);
            }
            Directory.CreateDirectory(Media);
        }

        /// <summary>
        /// ViceSetting.xml from "key=value" entries; a key given twice is a list.
        /// </summary>
        public static void WriteXml(params string[] entries)
        {
            StringBuilder xml = new StringBuilder("<settings>");
            // Example: "item=a", "item=b", "mode=1" give
            // <settings><items><item>a</item><item>b</item></items><modes><mode>1</mode></modes></settings>.
            // Splitting at most once keeps later '=' in the value, so "url=a=b" has the value
            // "a=b". Every entry must contain '=', or kv[1] does not exist.
            foreach (var group in entries.Select(e => e.Split(new[] { '=' }, 2)).GroupBy(kv => kv[0]))
            {
                xml.Append("<" + group.Key + "s>");
                foreach (string[] kv in group)
                {
                    // Values pass through SecurityElement.Escape, so characters such as < and &
                    // stay text. Keys go into the tag names as given.
                    xml.Append("<" + group.Key + ">" + System.Security.SecurityElement.Escape(kv[1]) + "</" + group.Key + ">");
                }
                xml.Append("</" + group.Key + "s>");
            }
            File.WriteAllText(Xml, xml.Append("</settings>").ToString());
        }

        /// <summary>
        /// Creates the POS's table from stubs/sql and runs the statement with its values.
        /// </summary>
        public static void Sql(string db, string table, string sql, params object[] values)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db + ";Emulator=True;Encoding=UTF8;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    // Runs the table's schema script from stubs/sql, one directory above the base
                    // directory, on every call. A null sql therefore only creates the table.
                    cmd.CommandText = File.ReadAllText(Path.Combine(Dir, "..", "stubs", "sql", table + ".sql"));
                    cmd.ExecuteNonQuery();
                }
                if (sql == null)
                {
                    return;
                }
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    // Values bind by position: values[0] becomes @p0, values[1] becomes @p1, and
                    // so on.
                    for (int i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@p" + i, values[i]));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static object Scalar(string db, string sql, params object[] values)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + db + ";Emulator=True;Encoding=UTF8;"))
            {
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++)
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@p" + i, values[i]));
                    }
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// A blank picture whose width tells it apart.
        /// </summary>
        public static string Picture(string name, int width, int height = 10)
        {
            // Saved as PNG under the given name whatever its extension. The default height is 10
            // and only the width varies, and the full path is returned.
            string path = Path.Combine(Media, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A file with a video's name; the player stand-in only shows its name.
        /// </summary>
        public static string Video(string name)
        {
            string path = Path.Combine(Media, name);
            // Sixteen zero bytes and no playable content; the full path is returned.
            File.WriteAllBytes(path, new byte[16]);
            return path;
        }
    }
}
