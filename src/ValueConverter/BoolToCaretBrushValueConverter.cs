using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace ProveConnect.ValueConverter
{
    /// <summary>
    /// Maps a bool to a caret brush: false gives the "TallatoGreen" resource brush, true gives a
    /// transparent brush, so the caret is hidden while active.
    /// </summary>
    [ValueConversion( typeof( bool ), typeof( SolidColorBrush ) )]
    internal class BoolToCaretBrushValueConverter : IValueConverter
    {
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Casting value to bool throws if the binding supplies null or a non-bool.
        /// </summary>
        object IValueConverter.Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            bool   isActive       = (bool) value;
            Brush  isNotAvailable = new SolidColorBrush( Colors.Transparent );
            Brush  isAvailable    = (SolidColorBrush) Application.Current.Resources[ "TallatoGreen" ];
            object returnValue    = null;

            if ( !isActive ) returnValue = isAvailable;
            else returnValue             = isNotAvailable;

            return returnValue;
        }
    }
}
