using System.Windows.Forms;

namespace ViceDisplay {
    /// <summary>
    /// 10吋商品列表副屏 (ESTORE10, BALV3, BALV8): the item list screen in the eStore10 styles.
    /// </summary>
    public partial class FrmDisplayItemList10 : FrmDisplayItemList1706 {
        public FrmDisplayItemList10(Screen screen)
            : base(screen) {
            InitializeComponent();
        }

        protected override PlStyle1607 CreateStyle(int screenWidth) {
            if (screenWidth >= 1280) {
                return new PlStyle_eStore10_1280X();
            }
            return new PlStyle_eStore10_800X();
        }
    }
}
