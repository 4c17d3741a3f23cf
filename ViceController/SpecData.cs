/*
 * One offer item as the POS sends it: its number, name, picture path, and normal and offer prices,
 * all as text.
 */
using System;

namespace ViceController
{
    /// <summary>
    /// 特价商品
    /// </summary>
    [Serializable]
    public class SpecData
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemPicPath { get; set; }
        public string ItemPrice { get; set; }
        public string ItemSpecPrice { get; set; }
    }
}
