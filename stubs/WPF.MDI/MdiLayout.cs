// Stands in for the WPF.MDI library, which no registry here serves: the layouts MainWindow's Ventanas menu and Abrir assign to MdiContainer.MdiLayout.
namespace WPF.MDI
{
    /// <summary>How MdiContainer arranges its children when MdiContainer.MdiLayout is assigned.</summary>
    public enum MdiLayout
    {
        /// <summary>Overlapping, each one a step lower and to the right of the previous one.</summary>
        Cascade,
        /// <summary>One above another, each the full width of the client area.</summary>
        TileHorizontal,
        /// <summary>Side by side, each the full height of the client area.</summary>
        TileVertical,
        /// <summary>Small frames lined up along the bottom of the client area.</summary>
        ArrangeIcons
    }
}
