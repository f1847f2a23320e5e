namespace Sytemex.V1.Controls {
    using System.Windows;
    using System.Windows.Controls;
    using Sytemex.V1.Base;

    /// <summary>
    /// Customize grid view column to support sorting and more
    /// </summary>
    public class SortableGridViewColumn : GridViewColumn {
        #region Fields
        /// <summary>
        /// Sort direction dependency property
        /// </summary>
        public static readonly DependencyProperty SortDirectionProperty =
            DependencyProperty.Register(
                "SortDirection",
                typeof(ListSortDirectionKind),
                typeof(SortableGridViewColumn),
                new UIPropertyMetadata(ListSortDirectionKind.None));

        /// <summary>
        /// AllowSortable dependency property
        /// </summary>
        public static readonly DependencyProperty AllowSortableProperty =
            DependencyProperty.Register(
                "AllowSortable",
                typeof(bool),
                typeof(SortableGridViewColumn),
                new UIPropertyMetadata(true)); //sortable column enabled by default

        /// <summary>
        /// SortPropertyName dependency Property
        /// </summary>
        public static readonly DependencyProperty SortPropertyNameProperty =
            DependencyProperty.Register(
                "SortPropertyName",
                typeof(string),
                typeof(SortableGridViewColumn),
                new UIPropertyMetadata(string.Empty));
        #endregion Field
        #region Properties

        /// <summary>
        /// Get or set sort direction
        /// </summary>
        public ListSortDirectionKind SortDirection {
            // Keep these wrappers to GetValue and SetValue only: bindings, styles and XAML set the
            // dependency property directly, so extra setter logic would be skipped. Defaults to
            // None.
            get { return (ListSortDirectionKind)GetValue(SortDirectionProperty); }
            set { SetValue(SortDirectionProperty, value); }
            }

        /// <summary>
        /// Get or set allow sortable
        /// </summary>
        public bool AllowSortable {
            // True by default, so every column sorts unless turned off.
            get { return (bool)GetValue(AllowSortableProperty); }
            set { SetValue(AllowSortableProperty, value); }
            }
        /// <summary>
        /// Sortable name
        /// </summary>
        public string SortPropertyName {
            // Defaults to an empty string, not null.
            get { return (string)GetValue(SortPropertyNameProperty); }
            set { SetValue(SortPropertyNameProperty, value); }
            }
        #endregion Properties
        }
    }
