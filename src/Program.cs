/*
 * Entry point of the display process. It checks nine command-line arguments and fills the static
 * StartParam settings from them and from the product code. It then runs FrmMain as the Windows
 * Forms message loop. Invalid input ends the process silently without logging, while exceptions
 * thrown during setup or by the message loop are written to the error log.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ViceDisplay
{
    static class Program
    {
        /// <summary>
        /// Windows Forms requires the main thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            try
            {
                // All nine arguments must be present and non-blank, otherwise the process exits at
                // once: 0 product code, 1 server connection string, 2 branch number, 3 stock
                // number, 4 POS id, 5 operator id, 6 process id, 7 process name, 8 IPC port name;
                // extra arguments are ignored.
                if (args == null || args.Length < 9 || args[0] == null || string.IsNullOrEmpty(args[0].Trim())
                    || args[1] == null || string.IsNullOrEmpty(args[1].Trim()) || args[2] == null || string.IsNullOrEmpty(args[2].Trim())
                    || args[3] == null || string.IsNullOrEmpty(args[3].Trim()) || args[4] == null || string.IsNullOrEmpty(args[4].Trim())
                    || args[5] == null || string.IsNullOrEmpty(args[5].Trim()) || args[6] == null || string.IsNullOrEmpty(args[6].Trim())
                    || args[7] == null || string.IsNullOrEmpty(args[7].Trim()) || args[8] == null || string.IsNullOrEmpty(args[8].Trim())
                    )
                {
                    return;
                }

                int processId = -1;
                // Argument 6 must parse as a non-negative integer; a value such as abc or -1 stops
                // startup without any message.
                if (!int.TryParse(args[6].Trim(), out processId) || processId < 0)
                {
                    return;
                }

                // These are the defaults for every product code unless its case below overrides
                // them: the item.db connection string and ViceSetting.xml, both in the
                // executable's folder.
                StartParam.LocalConnStr = "Data Source=" + Path.Combine(Application.StartupPath, "item.db") + ";Emulator=True;Encoding=UTF8;";
                StartParam.XmlFilePath = Path.Combine(Application.StartupPath, "ViceSetting.xml");

                // The product code is matched case-insensitively after trimming, so " zm9 "
                // selects ZM9. A code that matches no case leaves ProductVer and IniFilePath as
                // they were before the switch. Cases that do not assign IniFilePath, such as TDLS,
                // TDCY and ISSYYTPROV3, also leave it unchanged.
                switch (args[0].Trim().ToUpper())
                {
                    // ZM9 and FSV9 share the same zm9.ini file.
                    case "ZM9":
                        StartParam.ProductVer = ProductVerType.ZM9;
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "zm9.ini");
                        break;
                    case "BALV3":
                        StartParam.ProductVer = ProductVerType.BALV3;
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "zmbal3.ini");
                        break;
                    case "FSV9":
                        StartParam.ProductVer = ProductVerType.FSV9;
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "zm9.ini");
                        break;

                    case "FSV10":
                        // Cases that assign empty strings replace the default item.db connection
                        // string and leave no ini path.
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.FSV10;
                        break;
                    case "YYTV3":
                        StartParam.ProductVer = ProductVerType.YYTV3;
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "yyt3.ini");
                        break;
                    case "BAKEV9":
                        StartParam.ProductVer = ProductVerType.BAKEV9;
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "bak9.ini");
                        break;
                    case "TDLS":
                        // TDLS and TDCY use a database file under the AppData subfolder instead of
                        // item.db.
                        StartParam.LocalConnStr = "Data Source=" + Path.Combine(Application.StartupPath, "AppData\\cloudpos.db") + ";Emulator=True;Encoding=UTF8;";
                        StartParam.ProductVer = ProductVerType.TDLS;
                        break;
                    case "TDCY":
                        StartParam.LocalConnStr = "Data Source=" + Path.Combine(Application.StartupPath, "AppData\\cloudCY.db") + ";Emulator=True;Encoding=UTF8;";
                        StartParam.ProductVer = ProductVerType.TDCY;
                        break;
                    case "HBPOSEV9":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.HBPOSEV9;
                        break;
                    case "EBEAUTY5":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "BeautyPOS.ini");
                        StartParam.ProductVer = ProductVerType.EBEAUTY5;
                        break;
                    case "ISSYYTPROV3":
                        StartParam.LocalConnStr = "";
                        StartParam.ProductVer = ProductVerType.ISSYYTPROV3;
                        break;
                    case "STOREV8":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "storev8.ini");
                        StartParam.ProductVer = ProductVerType.STOREV8;
                        break;
                    case "STOREV9":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.STOREV9;
                        break;
                    case "SXPOS8":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "sxposv8.ini");
                        StartParam.ProductVer = ProductVerType.SXPOS8;
                        break;
                    case "ESHOP5":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.ESHOP5;
                        break;
                    case "ZM10":
                        StartParam.ProductVer = ProductVerType.ZM10;
                        StartParam.IniFilePath = "";
                        break;
                    case "EWEIGHT5":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.EWEIGHT5;
                        break;
                    case "ESTORE10":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.ESTORE10;
                        break;
                    case "BALV8":
                        StartParam.ProductVer = ProductVerType.BALV8;
                        StartParam.IniFilePath = Path.Combine(Application.StartupPath, "BALV8.ini");
                        break; 

                    case "HBPOSV10":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.HBPOSV10;
                        break;  

                }

                // These values are stored exactly as passed, untrimmed, even though the checks
                // above trimmed them.
                StartParam.ServerConnStr = args[1];
                StartParam.BranchNo = args[2];
                StartParam.StockNo = args[3];
                StartParam.PosId = args[4];
                StartParam.OperId = args[5];
                StartParam.ProcessId = processId;
                StartParam.ProcessName = args[7];
                StartParam.IpcPortName = args[8];
                // Concatenation of the process id with the trimmed process name, branch number and
                // POS id; for example 1234, pos, 01 and 2 give 1234pos012.
                StartParam.IpcServerUri = processId.ToString() + args[7].Trim() + args[2].Trim() + args[4].Trim();

                // Visual styles and text rendering must be set before the first form is created;
                // Run blocks until FrmMain closes.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmMain());
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
            
        }
    }
}
