/*
 * Attaches two extra pieces of state to a Shape through extension methods. The selection flag is
 * not stored on the shape at all: it is read from and written to the shape's UnderlayingFigure.
 * The original stroke brush is kept in a dependency property registered once, when the class is
 * first used, and read and written through GetValue and SetValue on the shape. Every accessor
 * rejects a null shape with an ArgumentException.
 */
using System;
using System.Windows;


namespace System.Windows.Shapes
{
    public static class ShapeExtension
    {
        public const string CLASS_NAME = "ShapeExtension";

        /// <summary>
        /// Registered with Shape as owner, so the value can be stored on any Shape instance.
        /// </summary>
        private  static System.Windows.DependencyProperty _originalStrokeBushProperty = DependencyProperty.Register( "OriginalStrokeBush", typeof( System.Windows.Media.Brush ), typeof( Shape ) );

        public static System.Windows.DependencyProperty OriginalStrokeBushProperty         { get { return _originalStrokeBushProperty;         } }

        public static bool GetSelected( this Shape d )
        {
            Shape shapeHack = d;
            // Extension methods can be called on a null reference, so this check is the only guard
            // against a null shape.
            if ( shapeHack == null )
            {
                throw new System.ArgumentException( "The DependencyObject 'd' must be of type 'Shape'." );
            }
            // Forwards to the figure, so the result depends on UnderlayingFigure being set on this
            // shape.
            return ( shapeHack.UnderlayingFigure.Selected );
        }

        public static void SetSelected( this Shape d, object value )
        {
            Shape shapeHack = d;
            if ( shapeHack == null )
            {
                throw new System.ArgumentException( "The DependencyObject 'd' must be of type 'Shape'." );
            }
            // Value arrives as object and is unboxed, so a non-bool value throws
            // InvalidCastException and a null value throws NullReferenceException.
            shapeHack.UnderlayingFigure.Selected = ( (bool)value );
        }

        public static System.Windows.Media.Brush GetOriginalStrokeBush( this Shape d )
        {
            Shape shapeHack = d;
            if ( shapeHack == null )
            {
                throw new System.ArgumentException( "The DependencyObject 'd' must be of type 'Shape'." );
            }

            // The stored value is cast back to Brush, which holds because SetOriginalStrokeBush
            // only accepts a Brush.
            return ( (System.Windows.Media.Brush)shapeHack.GetValue( _originalStrokeBushProperty ) );
        }

        public static void SetOriginalStrokeBush( this Shape d, System.Windows.Media.Brush brush )
        {
            Shape shapeHack = d;
            if ( shapeHack == null )
            {
                throw new System.ArgumentException( "The DependencyObject 'd' must be of type 'Shape'." );
            }
            shapeHack.SetValue( _originalStrokeBushProperty, brush );
        }
    }
}
