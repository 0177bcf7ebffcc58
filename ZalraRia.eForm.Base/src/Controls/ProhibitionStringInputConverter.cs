/*
 * A TypeConverter subclass whose only override passes CanConvertFrom straight to the base
 * TypeConverter.
 */
using System;
using System.ComponentModel;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// string型入力禁止公開時のカンバセーション
    /// これにより文字入力禁止されたテキストボックスのプロパティに、プロパティ毎に設定可能になる
    /// アセンブリ内部でフィルターされても、プロパティ欄が復元されないため、フィルタリングが動作しない
    /// 弊害として、XMLに対し、TypeName=string 
    /// ConverterType = ProhibitionStringInputConverter
    /// のパラメーターが保存されてしまうが、再読み込み等に対して、正常な動作が再現できることを確認している
    /// </summary>
    public class ProhibitionStringInputConverter : TypeConverter
    {
        /// <summary>
        /// The base TypeConverter accepts only an InstanceDescriptor source, so a string source
        /// type is not reported as convertible.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return base.CanConvertFrom(context, sourceType);
        }

    }
}
