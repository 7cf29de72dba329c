/*
 * Attached bool property that gives keyboard focus to the element it is set on whenever its value
 * becomes true, so a binding can drive focus.
 */
using System.Windows;

namespace DXFCK.Behaviors
{
    public static class FocusExtension
    {
        public static bool GetIsFocused(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject obj, bool value)
        {
            obj.SetValue(IsFocusedProperty, value);
        }

        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusExtension),
                                                new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

        /// <summary>
        /// Runs only when the value changes, so focusing again needs a reset to false and back to
        /// true; false does nothing, and a target that is not a UIElement throws on the cast.
        /// </summary>
        private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var uie = (UIElement)d;
            if ((bool)e.NewValue)
            {
                uie.Focus();
            }
        }
    }
}
