namespace ViceDisplay
{
    /// <summary>
    /// 启动参数: what Program takes from the POS's nine arguments, read by the rest of the program.
    /// </summary>
    public static class StartParam
    {
        public static ProductVerType ProductVer { get; set; }
        public static string LocalConnStr { get; set; }
        public static string ServerConnStr { get; set; }
        public static string XmlFilePath { get; set; }
        public static string IniFilePath { get; set; }
        public static string BranchNo { get; set; }
        public static string StockNo { get; set; }
        public static string PosId { get; set; }
        public static string OperId { get; set; }
        public static int ProcessId { get; set; }
        public static string ProcessName { get; set; }
        public static string IpcPortName { get; set; }
        public static string IpcServerUri { get; set; }
    }
}
