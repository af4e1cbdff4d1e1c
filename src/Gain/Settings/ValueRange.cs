using System;

namespace Gain.Settings
{
    /// <summary>
    /// An integer range with its step, and a decimal scale that turns raw values into displayed
    /// ones. The decimal places say how many digits to show after scaling. Nothing checks that the
    /// start is at or below the end or that the step is positive. The scale may be negative;
    /// ConfigureNumericInput then swaps the ends.
    /// </summary>
    class ValueRange
    {
        #region データ

        ///<summary>Minimum値</summary>
        private Int32 _min;

        ///<summary>max値</summary>
        private Int32 _max;

        ///<summary>Increment値</summary>
        private Int32 _step;

        ///<summary>倍率</summary>
        private Decimal _scale;

        ///<summary>小数点以下の桁数</summary>
        private Int32 _decimalPlaces;
        #endregion

        /// <summary>
        /// コンストラクト
        /// </summary>
        public ValueRange()
        {
        }

        /// <summary>
        /// コンストラクト、初期化
        /// </summary>
        public ValueRange(Int32 min, Int32 max, Int32 step, Decimal scale, Int32 decimalPlaces)
        {
            // Each field is set through its setter, so the constructor and the setters hold the
            // same values. The parameters map in order to start, end, step, scale and decimal
            // places.
            SetStart(min);
            SetEnd(max);
            SetStep(step);
            SetScale(scale);
            SetDecimalPlaces(decimalPlaces);
        }

        #region setget
        /// <summary>
        /// Minimum 取得
        /// </summary>
        public Int32 GetStart()
        {
            return _min;
        }

        /// <summary>
        /// Minimum 設定
        /// </summary>
        public void SetStart(Int32 min)
        {
            _min = min;
        }

        /// <summary>
        /// max 取得
        /// </summary>
        public Int32 GetEnd()
        {
            return _max;
        }

        /// <summary>
        /// max 設定
        /// </summary>
        public void SetEnd(Int32 max)
        {
            _max = max;
        }

        /// <summary>
        /// Increment値 取得
        /// </summary>
        public Int32 GetStep()
        {
            return _step;
        }

        /// <summary>
        /// Increment値 設定
        /// </summary>
        public void SetStep(Int32 step)
        {
            _step = step;
        }

        /// <summary>
        /// 倍率 取得
        /// </summary>
        public Decimal GetScale()
        {
            // The scale may be negative or zero. Zero makes every scaled limit and the increment
            // zero.
            return _scale;
        }

        /// <summary>
        /// 倍率 設定
        /// </summary>
        public void SetScale(Decimal scale)
        {
            _scale = scale;
        }

        /// <summary>
        /// 小数点以下の桁数 取得
        /// </summary>
        public Int32 GetDecimalPlaces()
        {
            return _decimalPlaces;
        }

        /// <summary>
        /// 小数点以下の桁数 設定
        /// </summary>
        public void SetDecimalPlaces(Int32 decimalPlaces)
        {
            _decimalPlaces = decimalPlaces;
        }
        #endregion
    }
}
