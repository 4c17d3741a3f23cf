namespace ViceDisplay
{
    /// <summary>
    /// 文本对齐方式
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// TextStyle.Align in the style classes takes these values.
        /// </summary>
        Center = 0,
        Top = 1,
        Bottom = 2,
    }

    /// <summary>
    /// 版本类型
    /// </summary>
    public enum ProductVerType
    {
        /// <summary>
        /// Values are assigned explicitly, so reordering or inserting names does not change the
        /// numbers already in use.
        /// </summary>
        ZM9 = 0,
        BALV3 = 1,     //美食城V3版
        FSV9 = 2,      //V9版
        FENRODEX = 3,
        BAKEV9 = 4,    //面包房V9简化版
        TDLS = 5,      //卖鞋皮具标准版
        TDCY = 6,      //衣服专营标准版
        HBPOSEV9 = 7,  //护肤POS机EV9
        EBEAUTY5 = 8,  //EBeauty V5版
        ISSYYTPROV3 = 9,  //V3量贩版
        STOREV8 = 10,  //店务V8
        STOREV9 = 11,  //店务V9
        SXPOS8 = 12,   //销售POS机V8
        ESHOP5 = 13,   //eShop
        ZM10 = 14,     //V10版
        EWEIGHT5 = 15,    //farm-new
        ESTORE10 = 16,    //eStore10
        FSV10 = 17,    //V10版
        BALV8 = 18,    //美食城V8版
        HBPOSV10 = 19, //护肤POS机V10
        YYTV3 = 20,    //YYT V3版
    }
}
