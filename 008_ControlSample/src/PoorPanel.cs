/*
 * Custom panel that stacks its children vertically: measuring adds up their natural heights, and
 * arranging places each child at its desired size, 50 units below the previous one.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ControlSample
{
    public class PoorPanel : Panel
    {
        public PoorPanel()
        {
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            double totalHeight = 0;
            foreach (UIElement child in this.Children)
            {
                // An infinite size lets each child report its unconstrained natural size.
                child.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                totalHeight += child.DesiredSize.Height;
            }

            return new Size(100, totalHeight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            int offsetX = 0;
            int offsetY = 0;

            foreach (UIElement child in this.Children)
            {
                child.Arrange(new Rect(new Point(offsetX, offsetY), new Size(child.DesiredSize.Width, child.DesiredSize.Height)));
                // The step is fixed, so three children land at y = 0, 50 and 100 regardless of
                // their heights.
                offsetY = offsetY + 50;
            }

            return finalSize;
        }
    }
}
