/*
 * Binds an enum-typed source to boolean targets such as a radio-button group, where the converter
 * parameter names the enum member each target stands for. Convert reports whether the source
 * equals that member, and ConvertBack returns the member only when a target turns true.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace WpfSpeechOnCoreWithUWPApi.Converters
{
    /// <summary>
    /// enum型の値とTrueまたはFalseの値をバインドします。
    /// </summary>
    public class Enum2BooleanConverter : IValueConverter
    {
        /// <summary>
        /// ソースの値をターゲットの値に変換します。
        /// </summary>
        /// <param name="value">変換対象の値</param>
        /// <param name="targetType">バインディング ターゲット プロパティの型</param>
        /// <param name="parameter">使用するコンバーター パラメーター</param>
        /// <param name="culture">使用するカルチャ</param>
        /// <returns>変換された値。変換できない場合は null。</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string param = parameter as string;
            if (param == null)
                return DependencyProperty.UnsetValue;

            // A number that is not a defined member of its enum type gives UnsetValue rather than
            // false.
            if (!Enum.IsDefined(value.GetType(), value))
                return DependencyProperty.UnsetValue;

            // The parameter is parsed against the source's own enum type, so parameter "Low"
            // yields true only for that type's Low.
            return Enum.Parse(value.GetType(), param).Equals(value);
        }

        /// <summary>
        /// ターゲットの値をソースの値に変換します。
        /// </summary>
        /// <param name="value">逆変換の対象となる値</param>
        /// <param name="targetType">逆変換を行う対象の型</param>
        /// <param name="parameter">使用するコンバーター パラメーター</param>
        /// <param name="culture">使用するカルチャ</param>
        /// <returns>逆変換された値。逆変換できない場合は null。</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string param = parameter as string;
            if (param == null)
                return DependencyProperty.UnsetValue;

            // A false target returns UnsetValue, so unchecking one button leaves the source as the
            // newly checked button set it.
            if (true.Equals(value))
                return Enum.Parse(targetType, param);

            return DependencyProperty.UnsetValue;
        }
    }

}
