/*
 * Turns parsed patch notes into a WPF tree for display. The constructor builds the list of
 * TreeViewItem nodes once, and VersionInfos hands that same list to the view, so later changes to
 * the notes do not show. Each patch becomes a top-level node with an optional release-date row and
 * groups for features and bugs. Each entry is plain text or, when it has a link, a row with a
 * clickable text block. Mouse handlers on those blocks show a hand cursor and underline on hover,
 * and a click opens only absolute http or https addresses.
 */
namespace Garlarel.SubLinker.Patcher.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using Garlarel.SubLinker.Patcher.Models;
    using GalaSoft.MvvmLight;

    internal class PatchNotesViewModel: ViewModelBase
    {
        #region Private Fields

        private readonly PatchNotes patchNotes;
        private readonly List<TreeViewItem> list = new List<System.Windows.Controls.TreeViewItem>();

        #endregion

        #region Constructors

        public PatchNotesViewModel(PatchNotes patchNotes)
        {
            this.patchNotes = patchNotes;
            this.CreatePatchNotesTree();
        }

        #endregion

        #region Public Properties

        public string InfoText
        {
            get
            {
                // Null notes give an empty caption; otherwise CurrentVersion "2.1" ends the
                // caption with v.2.1.
                if (this.patchNotes == null)
                {
                    return string.Empty;
                }
                return $"Opis zmian v.{this.patchNotes.CurrentVersion}";
            }
        }

        public object VersionInfos
        {
            get
            {
                return list;
            }
        }

        #endregion
        #region Private Methods

        private void CreatePatchNotesTree()
        {
            if (this.patchNotes == null || this.patchNotes.Patches == null)
            {
                return;
            }
            // Only the first patch in the list starts expanded, along with its groups and entries,
            // because exp turns false once its node is added.
            var exp = true;
            foreach (var pi in this.patchNotes.Patches)
            {
                var header = new TreeViewItem { Header = pi.Version, IsExpanded = exp };
                header.FontSize = 24;
                if (pi.ReleaseDate.HasValue)
                {
                    // The dd-MM-yyyy format pads the day and month to two digits.
                    var rdTVI = new TreeViewItem { Header = $"Opublikowany: {pi.ReleaseDate:dd-MM-yyyy}" };
                    rdTVI.FontSize = 18;
                    header.Items.Add(rdTVI);
                }
                if (pi.Features != null)
                {
                    // Empty groups are skipped, so no header with a zero count appears.
                    if (pi.Features.Count > 0)
                    {
                        header.Items.Add(this.GetInfoItem("Nowe funkcjonalności", pi.Features, exp));
                    }
                }
                if (pi.Bugs != null)
                {
                    if (pi.Bugs.Count > 0)
                    {
                        header.Items.Add(this.GetInfoItem("Poprawki błędów", pi.Bugs, exp));
                    }
                }
                this.list.Add(header);
                exp = false;
            }
        }

        private object GetInfoItem(string title, List<Info> items, bool isExpanded)
        {
            // The header carries the entry count, so three features give the title followed by
            // [3].
            var infoItem = new TreeViewItem { Header = $"{title} [{items.Count}]", IsExpanded = isExpanded };
            infoItem.FontSize = 18;
            foreach (var item in items)
            {
                object item_header;
                // Entries without a link stay plain strings; an entry with a link puts the link in
                // brackets between two text blocks.
                if (string.IsNullOrWhiteSpace(item.HttpInfo))
                {
                    item_header = $"- {item.Text}";
                }
                else
                {
                    item_header = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal,
                        Children =
                        {
                            new TextBlock{Text = $"- {item.Text} ["},
                            this.CreateHyperlinkTextBlock(item),
                            new TextBlock{Text = "]"}
                        }
                    };
                }
                var item_TVI = new TreeViewItem { Header = item_header, IsExpanded = isExpanded };
                item_TVI.FontSize = 14;
                infoItem.Items.Add(item_TVI);
            }
            return infoItem;
        }
        private UIElement CreateHyperlinkTextBlock(Info item)
        {
            var retvalue = new TextBlock { Text = item.HttpInfo, Foreground = Brushes.Blue };
            retvalue.MouseEnter += TextBlock_MouseEnter;
            retvalue.MouseLeave += TextBlock_MouseLeave;
            retvalue.PreviewMouseLeftButtonDown += TextBlock_PreviewMouseLeftButtonDown;
            return retvalue;
        }
        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            var tb = sender as TextBlock;
            if (tb == null)
            {
                return;
            }
            tb.Cursor = Cursors.Hand;
            tb.TextDecorations = TextDecorations.Underline;
            e.Handled = true;
        }

        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            var tb = sender as TextBlock;
            if (tb == null)
            {
                return;
            }
            // Clearing both values removes the hover cursor and underline.
            tb.Cursor = null;
            tb.TextDecorations = null;
            e.Handled = true;
        }
        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBlock;
            if (tb == null)
            {
                return;
            }
            try
            {
                Uri uri;
                // Only absolute http and https addresses are opened; any other text in HttpInfo is
                // ignored and the user gets no feedback.
                if (Uri.TryCreate(tb.Text, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    // Any exception from starting the address is swallowed by the catch below.
                    Process.Start(uri.AbsoluteUri);
                }
            }
            catch
            {
                // bez exceptionow
            }
            // The event is marked handled in the tunneling phase, so the matching bubbling
            // mouse-down does not reach the enclosing tree item.
            e.Handled = true;
        }
        #endregion
    }
}
