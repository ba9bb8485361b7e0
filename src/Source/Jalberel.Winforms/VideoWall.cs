/*
 * Fills the control with a grid of tile panels that share its area equally. Setting Grid disposes
 * the old tiles and rebuilds the tile collection, whose change events mirror each add or clear
 * into the child controls. Resizing keeps the tiles and recomputes their size and position from
 * each tile's stored row and column. Tiles accept dragged text as a copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalberel.Winforms
{
    public class VideoWall : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Current grid shape; this class replaces it as a whole and never edits it in place.
        /// </summary>
        private Dimension m_grid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VideoWall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VideoWall";
            this.Size = new System.Drawing.Size(660, 540);
            this.Resize += new System.EventHandler(this.VideoWall_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Tiles in row-major order; adds, removes and clears are mirrored into Controls.
        /// </summary>
        private ObservableCollection<VideoTile> m_videoControls = new ObservableCollection<VideoTile>();

        public VideoWall()
        {
            InitializeComponent();

            // Subscribed before Grid is set below, or the first tiles would never reach Controls.
            m_videoControls.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(m_videoControls_CollectionChanged);

            Grid = new Dimension { Columns = 3, Rows = 3 };
        }

        /// <summary>
        /// Returns null when no tile matches, such as for out-of-range indexes.
        /// </summary>
        public VideoTile this[Int32 row, Int32 column]
        {
            get { return FindTile(row, column); }
        }

        private VideoTile FindTile(Int32 row, Int32 column)
        {
            // Find is a linear scan returning the first match.
            List<VideoTile> tiles = new List<VideoTile>(m_videoControls);
            return tiles.Find(t => (t.Row == row && t.Column == column));
        }

        public IEnumerable<VideoTile> VideoTiles
        {
            get
            {
                return m_videoControls;
            }
        }

        /// <summary>
        /// Clear raises a Reset that empties Controls. With zero or negative Rows or Columns no
        /// tile is created and GetPanelSize is never called.
        /// </summary>
        private void ApplyLayout()
        {
            //  Use the Dimension class to create the panels.
            m_videoControls.Clear();
            for (int r = 0; r < Grid.Rows; r++)
            {
                for (int c = 0; c < Grid.Columns; c++)
                {
                    VideoTile p = CreatePanel(r, c);
                    m_videoControls.Add(p);
                }
            }
            Refresh(); //force repaint
        }

        private VideoTile CreatePanel(Int32 row, Int32 column)
        {
            VideoTile vt = new VideoTile();
            vt.Row = row; vt.Column = column;
            vt.BorderStyle = BorderStyle.Fixed3D;
            vt.Size = GetPanelSize();
            vt.Location = GetPanelLocation(row, column);
            vt.BackColor = Color.Azure;
            vt.AllowDrop = true;
            vt.DragEnter += new DragEventHandler(VideoWall_DragEnter);
            vt.DragDrop += new DragEventHandler(VideoWall_DragDrop);
            return vt;
        }

        /// <summary>
        /// Top-left corner of a cell: with 220x180 tiles, row 1, column 2 lands at (440, 180).
        /// </summary>
        private Point GetPanelLocation(int row, int column)
        {
            Size panelSize = GetPanelSize();
            Int32 x = panelSize.Width * column;
            Int32 y = panelSize.Height * row;
            return new Point(x, y);
        }

        /// <summary>
        /// Integer division: 660x540 over 3x3 gives 220x180; remainder pixels stay uncovered at the
        /// right and bottom edges.
        /// </summary>
        private Size GetPanelSize()
        {
            Int32 w, h;
            w = Size.Width / Grid.Columns;
            h = Size.Height / Grid.Rows;
            return new Size(w, h);
        }

        private void ClearLayout()
        {
            foreach (VideoTile vt in m_videoControls)
            {
                //Dispose of the panel
                vt.Dispose();
            }
        }

        /// <summary>
        /// Uses only the first item of each add or remove, matching single-item changes; Replace
        /// and Move are not mirrored, and a Reset removes every child control, not just tiles.
        /// </summary>
        void m_videoControls_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    this.Controls.Add(e.NewItems[0] as VideoTile);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    this.Controls.Remove(e.OldItems[0] as VideoTile);
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    this.Controls.Clear();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                default:
                    break;
            }
        }

        private void VideoWall_DragDrop(object sender, DragEventArgs e)
        {
            string text;
            text = e.Data.GetData(DataFormats.Text).ToString();
        }

        /// <summary>
        /// Offers Copy only when text is present; None refuses the drop so DragDrop is not raised.
        /// </summary>
        private void VideoWall_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Repositions existing tiles rather than rebuilding them.
        /// </summary>
        private void VideoWall_Resize(object sender, EventArgs e)
        {
            foreach (VideoTile vt in m_videoControls)
            {
                vt.Size = GetPanelSize();
                vt.Location = GetPanelLocation(vt.Row, vt.Column);
            }
        }

        #region Public Properties

        /// <summary>
        /// Changing the count builds a new Dimension so the Grid setter rebuilds; an equal value
        /// leaves tiles untouched.
        /// </summary>
        public int Columns
        {
            get
            {
                return Grid.Columns;
            }
            set
            {
                if (Grid.Columns != value)
                {
                    Grid = new Dimension { Rows = Grid.Rows, Columns = value };
                }
            }
        }
        public int Rows
        {
            get
            {
                return Grid.Rows;
            }
            set
            {
                if (Grid.Rows != value)
                {
                    Grid = new Dimension { Rows = value, Columns = Grid.Columns };
                }
            }
        }
        /// <summary>
        /// Hidden from the property grid, which edits Rows and Columns instead. Any assignment
        /// rebuilds every tile, even with equal counts.
        /// </summary>
        [Browsable(false)]
        public Dimension Grid
        {
            get
            {
                return m_grid;
            }
            set
            {
                // On the first assignment from the constructor the collection is still empty, so
                // nothing is disposed.
                ClearLayout();
                m_grid = value;
                ApplyLayout();
            }
        }

        #endregion

    }
}
