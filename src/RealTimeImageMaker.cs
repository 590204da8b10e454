/*
 * Draws a bitmap of the samples queued in the shared Form1.pointx list, laid out across the full
 * width with a white centre line and three vertical grid lines. Each call copies the list under a
 * lock and builds points whose order depends on Form1.Direction. If more than one sample was
 * copied, it removes that many from the front of the list and hands the point array to
 * Form1.pointListstop. The constructor only seeds pointList with random points, which the first
 * drawn frame replaces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MiniIMU
{
    class RealTimeImageMaker
    {
        private int width = 0;
        private int height = 0;
        public Point[] pointList = null;
        private Bitmap currentImage = null;
        private Color backColor;
        private Color foreColor;
        private int Height
        {
            get { return height; }
            set { height = value; }
        }

        private int Width
        {
            get { return width; }
            set { width = value; }
        }

        // Contructor
        public RealTimeImageMaker(int width, int height)
            : this(width, height, Color.Gray, Color.Blue)
        {
            // Does nothing
        }
        
        /// <summary>
        /// N seed points are placed M pixels apart, so the last seed has X = 57 * 25 = 1425.
        /// </summary>
        int N = 58;
        int M = 25;
        Random random = new Random();

        public RealTimeImageMaker(int width, int height, Color backColor,
                                         Color foreColor)
        {
            this.width = width;
            this.height = height;
            this.backColor = backColor;
            this.foreColor = foreColor;
            pointList = new Point[N];
            for (int i = 0; i < N; i++)
            {
                Point p = new Point();
                p.X = i * M;
                // Random.Next never returns a negative value, so Y falls in 0 to height - 1; a
                // height of zero makes this modulo throw.
                p.Y = random.Next() % height;
                pointList[i] = p;
            }
          

        }

        // Returns the curve image
        public Image GetCurrentCurve()
        {
            
            currentImage = new Bitmap(width, height);
            double[] samples;
            lock (Form1.pointx)
            {
                // Copying under the lock lets drawing use a fixed snapshot while other code keeps
                // adding to the shared list.
                samples = Form1.pointx.ToArray();
            }
            int count = samples.Length;
            int x = 0;

            // Directions 0 and 2 fill the points from the right edge backwards, and direction 1
            // fills them from the left edge.
            if (Form1.Direction == 0 || Form1.Direction == 2)
            {
                x = count - 1;
            }
            else if (Form1.Direction == 1)
            {
                x = 0;
            } 
          
            if (count>1)
            {
                pointList = new Point[count];
                for (int i=0;i<count;i++)
                {
                    Point p = new Point();
                    // With count = 5 and width = 400, x runs 4, 3, 2, 1, 0 for directions 0 and 2,
                    // giving X = 400, 300, 200, 100, 0.
                    p.X = x * width / (count-1);
                    // A zero sample sits on the centre line, and positive samples are drawn below
                    // it because bitmap Y grows downward.
                    p.Y = (int)samples[i] + height / 2;
                    pointList[x] = p;
                    if(Form1.Direction==1)
                    {
                        x++;
                    }
                    else if (Form1.Direction == 0 || Form1.Direction == 2)
                    {
                        x--;
                    }
                }
                // The plotted samples are removed so the next frame shows only newer samples.
                lock (Form1.pointx)
                {
                    Form1.pointx.RemoveRange(0, count);
                }
                
            }

            Graphics g = Graphics.FromImage(currentImage);
            g.Clear(backColor);
            // With one sample or none, the frame stays blank and the list is left untouched.
            if (count>1)
            {
                g.DrawLine(Pens.White,0, height / 2, width,height / 2);
                for (int i = 1; i < 4; i++)
                {
                    // Integer division spaces the lines at width / 4, so a width of 402 gives
                    // lines at 100, 200 and 300.
                    g.DrawLine(Pens.White, width / 4 * i, height, width/4*i, 0);
                }
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLines(Pens.White, pointList);
                Form1.pointListstop = pointList;
            }
            g.Dispose();

            return currentImage;
        }

       

    }
}
