// Stands in for the WPF.MDI library, which no registry here serves: a menu over a client area holding MdiChild frames, written from MainWindow's use.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WPF.MDI
{
    /// <summary>
    /// A window's content: the Menu docked at the top and, below it, a client area (a Canvas)
    /// that shows the frames in Children. Assigning MdiLayout arranges them.
    /// </summary>
    public class MdiContainer : ContentControl
    {
        private const double CascadeStep = 24, IconWidth = 200, IconHeight = 150, MinimumWidth = 160, MinimumHeight = 120;
        private readonly DockPanel root = new DockPanel();
        private readonly Canvas client = new Canvas { ClipToBounds = true, Background = SystemColors.AppWorkspaceBrush };
        private Menu menu;
        private MdiLayout layout;
        private int topZ;

        public MdiContainer()
        {
            Children = new ObservableCollection<MdiChild>();
            Children.CollectionChanged += (s, e) => Synchronize();
            root.Children.Add(client);
            Content = root;
        }

        /// <summary>The menu shown above the client area.</summary>
        public Menu Menu
        {
            get { return menu; }
            set
            {
                if (menu != null) root.Children.Remove(menu);
                menu = value;
                if (menu == null) return;
                DockPanel.SetDock(menu, Dock.Top);
                root.Children.Insert(0, menu);
            }
        }

        /// <summary>The child windows; adding one shows it (and activates it), removing or clearing takes them off.</summary>
        public ObservableCollection<MdiChild> Children { get; private set; }

        /// <summary>Every assignment arranges the children that way, even when the value is the same as before.</summary>
        public MdiLayout MdiLayout
        {
            get { return layout; }
            set
            {
                layout = value;
                ArrangeChildren(value);
            }
        }

        /// <summary>Makes the given child the focused one and brings it to the front.</summary>
        internal void Activate(MdiChild active)
        {
            foreach (MdiChild child in Children)
                child.Focused = child == active;
            Panel.SetZIndex(active, ++topZ);
        }

        // Brings the canvas in line with Children (Clear raises Reset, which lists no old items).
        private void Synchronize()
        {
            for (int i = client.Children.Count - 1; i >= 0; i--)
            {
                var child = (MdiChild)client.Children[i];
                if (Children.Contains(child)) continue;
                client.Children.RemoveAt(i);
                child.Container = null;
                child.Focused = false;
            }
            foreach (MdiChild child in Children.ToList())
            {
                if (client.Children.Contains(child)) continue;
                child.Container = this;
                client.Children.Add(child);
                Activate(child);
            }
        }

        // Only moves and resizes: frames stay on the canvas, so their content is never unloaded.
        private void ArrangeChildren(MdiLayout how)
        {
            int n = Children.Count;
            double w = client.ActualWidth, h = client.ActualHeight;
            int perRow = Math.Max(1, (int)(w / IconWidth));
            for (int i = 0; i < n; i++)
            {
                MdiChild child = Children[i];
                switch (how)
                {
                    case MdiLayout.TileVertical:
                        Place(child, i * w / n, 0, w / n, h);
                        break;
                    case MdiLayout.TileHorizontal:
                        Place(child, 0, i * h / n, w, h / n);
                        break;
                    case MdiLayout.Cascade:
                        Place(child, CascadeStep * (i % 10), CascadeStep * (i % 10), w * 2 / 3, h * 2 / 3);
                        Panel.SetZIndex(child, ++topZ);
                        break;
                    default:
                        Place(child, (i % perRow) * IconWidth, Math.Max(0, h - (i / perRow + 1) * IconHeight), IconWidth, IconHeight);
                        break;
                }
            }
            MdiChild focused = Children.FirstOrDefault(c => c.Focused);
            if (focused != null) Panel.SetZIndex(focused, ++topZ);
        }

        private static void Place(MdiChild child, double x, double y, double width, double height)
        {
            child.Position = new Point(x, y);
            child.Width = Math.Max(width, MinimumWidth);
            child.Height = Math.Max(height, MinimumHeight);
        }
    }
}
