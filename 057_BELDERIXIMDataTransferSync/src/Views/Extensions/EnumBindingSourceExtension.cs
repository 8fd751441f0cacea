/*
 * XAML markup extension that supplies the values of an enum type as an array, for use as an items
 * source. EnumType accepts an enum or nullable enum type and rejects any other type when it is
 * set. For a nullable enum, ProvideValue returns an array that is one element longer, with the
 * members starting at index 1.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace BELDERIX.IM.Data.Transfer.Sync.Views.Extensions
{
    [ExcludeFromCodeCoverage]
    public class EnumBindingSourceExtension : MarkupExtension
    {
        private Type? _enumType;

        public Type? EnumType
        {
            get { return this._enumType; }
            set
            {
                // Validation runs only when the value changes; null passes and clears the type.
                if (value != this._enumType)
                {
                    if (value != null)
                    {
                        // Unwrapping Nullable<T> lets a nullable enum type pass the IsEnum check.
                        var enumType = Nullable.GetUnderlyingType(value) ?? value;

                        if (!enumType.IsEnum)
                        {
                            throw new ArgumentException("Type must be for an Enum.");
                        }
                    }

                    this._enumType = value;
                }
            }
        }

        public EnumBindingSourceExtension()
        {
        }

        public EnumBindingSourceExtension(Type enumType)
        {
            EnumType = enumType;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // EnumType must be set, by the constructor or by a XAML property, before XAML asks for
            // the value.
            if (_enumType == null)
            {
                throw new InvalidOperationException("The EnumType must be specified.");
            }

            var actualEnumType = Nullable.GetUnderlyingType(_enumType) ?? _enumType;
            var enumValues = Enum.GetValues(actualEnumType);

            // A plain enum type returns Enum.GetValues unchanged.
            if (actualEnumType == _enumType)
            {
                return enumValues;
            }

            // Example: a nullable enum with 3 members gives a 4-element array with the members at
            // indexes 1 to 3. Index 0 keeps the element type's default, which is the enum's zero
            // value.
            var tempArray = Array.CreateInstance(actualEnumType, enumValues.Length + 1);
            enumValues.CopyTo(tempArray, 1);

            return tempArray;
        }
    }
}
