/*
 * A drawable text item for PaintFunc.RePaint, holding the text, its style, an optional affix item
 * drawn to its right and a right padding. The model owns its style and its affix. It disposes each
 * one when it is replaced or when the model itself is disposed.
 */
using System;

namespace ViceDisplay
{
    public class PaintModel : IDisposable
    {
        #region 变量定义
        private string _text = string.Empty;
        private TextStyle _textStyle;
        private PaintModel _affixModel;
        private int _paddingRight;
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置要绘制的文本
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                // Null or empty input is ignored and the previous text stays; other text is stored
                // trimmed.
                if (!string.IsNullOrEmpty(value))
                {
                    _text = value.Trim();
                }
            }
        }

        /// <summary>
        /// 文本绘制样式
        /// </summary>
        public TextStyle TextStyle
        {
            get
            {
                // Created lazily, so callers never get a null style, even after Dispose.
                if (_textStyle == null)
                    _textStyle = new TextStyle();
                return _textStyle;
            }
            set
            {
                // Null is ignored; otherwise the old style is disposed before the new one takes
                // its place.
                if (value != null)
                {
                    if (_textStyle != null)
                        _textStyle.Dispose();
                    _textStyle = value;
                }
            }
        }

        /// <summary>
        /// 附属绘制模型(跟在主Model的右边)
        /// </summary>
        public PaintModel AffixModel
        {
            get { return _affixModel; }
            set
            {
                // The previous affix is disposed even when null is assigned.
                if (_affixModel != null)
                    _affixModel.Dispose();
                _affixModel = value;
            }
        }

        /// <summary>
        /// 绘制文本右边空余值 绘制中会扣除相应大小最然左对齐还好，但是右对齐效果非常明显
        /// </summary>
        public int PaddingRight
        {
            get { return _paddingRight; }
            set
            {
                // Zero and negative values are ignored, leaving the old padding in place.
                if (value > 0)
                    _paddingRight = value;
            }
        }
        #endregion

        #region 实例构造
        public PaintModel()
        {

        }
        #endregion

        #region 释放资源
        /// <summary>
        /// 释放绘制模型持有的资源
        /// </summary>
        public void Dispose()
        {
            #region 释放文本样式资源
            if (_textStyle != null)
            {
                try
                {
                    // Errors from disposing the style are swallowed so the affix is still
                    // released.
                    _textStyle.Dispose();
                }
                catch
                {

                }
                // Nulling the fields makes a second Dispose do nothing more.
                _textStyle = null;
            }
            #endregion

            #region 释放附加模型
            if (_affixModel != null)
            {
                try
                {
                    _affixModel.Dispose();
                }
                catch
                {

                }
                _affixModel = null;
            }
            #endregion
        }
        #endregion
    }
}
