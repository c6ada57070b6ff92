/*
 * Converts a bool into a brush that shows whether an IP connection is available. True gives the
 * IpConnectionIsAvailableColor application resource and false gives
 * IpConnectionIsNotAvailableColor. Conversion works one way only: ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ProveConnect.ValueConverter
{
    [ValueConversion( typeof( bool ), typeof( SolidColorBrush ) )]
    internal class IpIsActiveColorBrushConverter : IValueConverter
    {
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }


        object IValueConverter.Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // The unboxing cast throws if the bound value is null or not a bool.
            bool   isActive       = (bool) value;
            // Both resources are looked up on every call, though only one is returned.
            Brush  isNotAvailable = (SolidColorBrush) Application.Current.Resources[ "IpConnectionIsNotAvailableColor" ];
            Brush  isAvailable    = (SolidColorBrush) Application.Current.Resources[ "IpConnectionIsAvailableColor" ];
            object returnValue    = null;

            if ( !isActive ) returnValue = isNotAvailable;
            if ( isActive ) returnValue  = isAvailable;

            return returnValue;
        }
    }
}
