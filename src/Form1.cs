/*
 * A Windows Forms window reads text lines from a chosen serial port and plots one axis of
 * three-number readings. Opening the port starts a 100 ms timer. Each tick drains the buffered
 * lines through AddLine, which parses them and appends the chosen axis value to the shared static
 * pointx list, then shows the RealTimeImageMaker's new image. The static Direction, set from the
 * axis drop-down, picks which number is kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace MiniIMU
{
    public class Form1 : Form
    {
        // The axis plotted: 0 X, 1 Y, 2 Z
        public static int Direction = 0;
        // Readings waiting to be drawn
        public static List<double> pointx = new List<double>();
        // The last drawn points
        public static Point[] pointListstop;

        private SerialPort port = new SerialPort();
        private ComboBox portBox = new ComboBox();
        private Button openButton = new Button();
        private ComboBox axisBox = new ComboBox();
        private PictureBox picture = new PictureBox();
        private Timer timer = new Timer();
        private RealTimeImageMaker maker;

        public Form1()
        {
            Text = "MiniIMU";
            ClientSize = new Size(600, 400);
            portBox.Items.AddRange(SerialPort.GetPortNames());
            portBox.SetBounds(10, 10, 150, 25);
            openButton.SetBounds(170, 10, 80, 25);
            openButton.Text = "Open";
            openButton.Click += OpenButton_Click;
            axisBox.DropDownStyle = ComboBoxStyle.DropDownList;
            axisBox.Items.AddRange(new object[] { "X", "Y", "Z" });
            axisBox.SelectedIndex = 0;
            axisBox.SetBounds(260, 10, 60, 25);
            axisBox.SelectedIndexChanged += (s, e) => Direction = axisBox.SelectedIndex;
            picture.SetBounds(10, 45, 580, 345);
            Controls.AddRange(new Control[] { portBox, openButton, axisBox, picture });
            // Built after the picture box gets its bounds, so the maker is sized 580 by 345.
            maker = new RealTimeImageMaker(picture.Width, picture.Height);
            timer.Interval = 100;
            timer.Tick += Timer_Tick;
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            if (port.IsOpen)
            {
                // Stopping the timer first keeps a tick from reading a closed port.
                timer.Stop();
                port.Close();
                openButton.Text = "Open";
                return;
            }
            try
            {
                // A failure from the port name or from Open shows its message and leaves the
                // button reading Open with the timer stopped.
                port.PortName = portBox.Text;
                port.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            timer.Start();
            openButton.Text = "Close";
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Reads every line buffered at tick time, then redraws once.
            while (port.BytesToRead > 0)
            {
                AddLine(port.ReadLine());
            }
            picture.Image = maker.GetCurrentCurve();
        }

        // Adds the chosen axis's number of a device line "x y z"; skips a line that is not three numbers
        internal static void AddLine(string line)
        {
            string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double[] values = new double[3];
            if (parts.Length != 3)
                return;
            for (int i = 0; i < 3; i++)
            {
                // Invariant culture parses "5.5" the same in any locale. Float style accepts
                // exponents such as "-6e0" and trailing white space such as "\r". Any failure
                // drops the whole line, so no partial reading is added.
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    return;
            }
            // Locks pointx while appending, because the list is static and shared.
            lock (pointx)
            {
                // With Direction 1 and the line "5 -6e0 7", -6 is added.
                pointx.Add(values[Direction]);
            }
        }
    }
}
