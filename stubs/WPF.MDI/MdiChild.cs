// Stands in for the WPF.MDI library, which no registry here serves: a child window frame (caption with title and close button over its content) written from MainWindow's use.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPF.MDI
{
    /// <summary>
    /// A window frame inside an MdiContainer: a caption (title and close button) over a content area.
    /// Dragging the caption moves it; pressing the mouse anywhere on it activates it (Focused).
    /// </summary>
    public class MdiChild : Border
    {
        private readonly Border caption = new Border { Height = 24 };
        private readonly TextBlock titleText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(6, 0, 6, 0) };
        private readonly ContentControl body = new ContentControl
        {
            Focusable = false,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            VerticalContentAlignment = VerticalAlignment.Stretch
        };
        private Point position;
        private bool focused;
        private Point grip;   // where the caption was grabbed, relative to the frame

        /// <summary>The container whose Children hold this frame; set and cleared by the container.</summary>
        internal MdiContainer Container { get; set; }

        public MdiChild()
        {
            Width = 400;   // default size, for children added without Width and Height (Abrir)
            Height = 300;
            BorderThickness = new Thickness(1);
            BorderBrush = SystemColors.ActiveBorderBrush;
            Background = SystemColors.WindowBrush;

            var close = new Button { Content = "\u00D7", Width = 24, Focusable = false };
            close.Click += (s, e) => { if (Container != null) Container.Children.Remove(this); };
            var bar = new DockPanel();
            DockPanel.SetDock(close, Dock.Right);
            bar.Children.Add(close);
            bar.Children.Add(titleText);
            caption.Child = bar;

            var frame = new DockPanel();
            DockPanel.SetDock(caption, Dock.Top);
            frame.Children.Add(caption);
            frame.Children.Add(body);   // last child fills: the content gets the frame's size less the caption
            Child = frame;
            Focused = false;

            PreviewMouseDown += (s, e) => { if (Container != null) Container.Activate(this); };
            caption.MouseLeftButtonDown += (s, e) => { grip = e.GetPosition(this); caption.CaptureMouse(); };
            caption.MouseLeftButtonUp += (s, e) => caption.ReleaseMouseCapture();
            caption.MouseMove += (s, e) =>
            {
                var client = VisualTreeHelper.GetParent(this) as UIElement;
                if (!caption.IsMouseCaptured || client == null) return;
                Point p = e.GetPosition(client);
                Position = new Point(Math.Max(0, p.X - grip.X), Math.Max(0, p.Y - grip.Y));
            };
        }

        /// <summary>Text shown in the caption.</summary>
        public string Title
        {
            get { return titleText.Text; }
            set { titleText.Text = value; }
        }

        /// <summary>What the frame shows below its caption.</summary>
        public object Content
        {
            get { return body.Content; }
            set { body.Content = value; }
        }

        /// <summary>Top-left corner of the frame in the container's client area.</summary>
        public Point Position
        {
            get { return position; }
            set
            {
                position = value;
                Canvas.SetLeft(this, value.X);
                Canvas.SetTop(this, value.Y);
            }
        }

        /// <summary>True for the child of the container that was activated last, false for the others.</summary>
        public bool Focused
        {
            get { return focused; }
            internal set
            {
                focused = value;
                caption.Background = value ? SystemColors.ActiveCaptionBrush : SystemColors.InactiveCaptionBrush;
                titleText.Foreground = value ? SystemColors.ActiveCaptionTextBrush : SystemColors.InactiveCaptionTextBrush;
            }
        }
    }
}
