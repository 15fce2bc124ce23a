/*
 * Runs a countdown that ends by shutting down or restarting Windows. The three fields are checked
 * on each key release, Start turns them into seconds in _time and starts a one-second
 * DispatcherTimer, and each tick shows and lowers the count until it reaches 1, when DoWork sends
 * a shutdown command through cmd. Cancel stops the timer and resets the fields and display. One
 * MediaPlayer is shared: every cue closes it, opens a new sound and plays it, so a new cue cuts
 * off the one before.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Diagnostics;//para shutdwon usign process
using System.Windows.Threading;

namespace RaltaLia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
          /// <summary>
          /// Raises Timer_Tick once a second on the UI thread, so the tick handler can change the
          /// controls directly.
          /// </summary>
          private DispatcherTimer _timer;
        /// <summary>
        /// Seconds left; -1 while no countdown runs.
        /// </summary>
        private long _time = -1;

        MediaPlayer mediaPlayer = new MediaPlayer();
        /// <summary>
        /// Each sound is looked up in a sounds folder under the application's base directory.
        /// </summary>
        Uri welcomeSound = new Uri(AppDomain.CurrentDomain.BaseDirectory + "/sounds/welcome.m4a");
        Uri warningSound = new Uri(AppDomain.CurrentDomain.BaseDirectory + "/sounds/warning.m4a");
        Uri startSound = new Uri(AppDomain.CurrentDomain.BaseDirectory + "/sounds/start.m4a");
        Uri cancelSound = new Uri(AppDomain.CurrentDomain.BaseDirectory + "/sounds/cancel.m4a");
        Uri errorSound = new Uri(AppDomain.CurrentDomain.BaseDirectory + "/sounds/error.m4a");
        Uri endSound = new Uri(AppDomain.CurrentDomain.BaseDirectory + "/sounds/end.m4a");

        public MainWindow()
        {
            InitializeComponent();

            mediaPlayer.Open(welcomeSound);
            mediaPlayer.Play();

            _timer = new DispatcherTimer();
            // One second per tick matches the single decrement in Timer_Tick.
            _timer.Interval = new TimeSpan(0,0,1);
            _timer.Tick +=Timer_Tick;

            // Both buttons stay off until checkInt sees a field that is not exactly "0".
            cancelBtn.IsEnabled = startBtn.IsEnabled = false;

            hour1.KeyUp += checkInt;
            minutes1.KeyUp += checkInt;
            second1.KeyUp += checkInt;
        }
        void Timer_Tick(object sender, EventArgs e)
        {
            // The count is shown, then lowered: from 3723 the display reads 01:02:03 and _time
            // becomes 3722. The last value shown is 00:00:02; the next tick finds 1 and runs
            // DoWork.
            if (_time > 1)
            {
                // At 15 seconds left the warning cue plays; below 10 the text turns red, and at 3
                // the end cue plays.
                if (_time == 15)
                {
                    mediaPlayer.Close();
                    mediaPlayer.Open(warningSound);
                    mediaPlayer.Play();
                }
                if (_time < 10)
                {
                    timer1.Foreground = Brushes.Red;
                    

                    if (_time == 3)
                    {
                        mediaPlayer.Close();
                        mediaPlayer.Open(endSound);
                        mediaPlayer.Play();
                    }

                }
                else
                    timer1.Foreground = Brushes.Black;
                // Hours are not wrapped, so 360000 seconds shows as 100:00:00.
                timer1.Text = string.Format("{0:00}:{1:00}:{2:00}", _time / 3600, (_time / 60) % 60, _time % 60);
                _time--;

            }
            else
            {
                // Values of 0 or -1 fall through here and the tick does nothing.
                if (_time == 1)
                {
                    _timer.Stop();                    
                    // The player is closed, not dropped: if the command fails, Cancel and the fields
                    // still use it.
                    mediaPlayer.Close();
                    DoWork(this, null);
                }
            }
        }
        /// <summary>
        /// Start handler: locks the fields and the action choice while the count runs, and only
        /// Cancel unlocks them.
        /// </summary>
        void Button_Click(Object sender, RoutedEventArgs e)
        {
            // Hours, minutes and seconds are combined into seconds: 1, 2 and 3 give 3723.
            // A field that is not a whole number (pasted, or left empty, so checkInt never ran) counts
            // as 0. The total is a long, so large hours do not overflow.
            int hours, minutes, seconds;
            Int32.TryParse(hour1.Text, out hours);
            Int32.TryParse(minutes1.Text, out minutes);
            Int32.TryParse(second1.Text, out seconds);
            _time = hours * 3600L + minutes * 60L + seconds;//change to sec
            second1.IsEnabled = minutes1.IsEnabled = hour1.IsEnabled = false;
            cancelBtn.IsEnabled = true;
            startBtn.IsEnabled = action.IsEnabled = false;
            mediaPlayer.Close();
            mediaPlayer.Open(startSound);
            mediaPlayer.Play();
            _timer.Start();
           
        }
        /// <summary>
        /// Cancel handler: returns to the idle state, and setting _time to -1 makes any tick still
        /// queued do nothing. Start stays disabled, since all fields now read "0", until a key is
        /// released in a field.
        /// </summary>
        void Button_Click_1(Object sender, RoutedEventArgs e)
        {
            _time = -1;
            timer1.Text = "00:00:00";
            timer1.Foreground = Brushes.Black;
            minutes1.Text = second1.Text = hour1.Text = "0";
            action.IsEnabled = true;
            cancelBtn.IsEnabled = false;
            second1.IsEnabled = minutes1.IsEnabled = hour1.IsEnabled = true;
            _timer.Stop();
            mediaPlayer.Close();
            mediaPlayer.Open(cancelSound);
            mediaPlayer.Play();

        }
        /// <summary>
        /// Runs the text through cmd /c with no window and waits until standard output is read to
        /// its end; returns that output, or standard error if the output was empty.
        /// </summary>
        public static string ExecuteCommand(string command)//this function return the stranded output from command line
        {
            var processInfo = new ProcessStartInfo("cmd", "/c " + command);


            processInfo.RedirectStandardError = true;

            processInfo.RedirectStandardOutput = true;

            // Redirecting the streams requires UseShellExecute to be false.
            processInfo.UseShellExecute = false;

            processInfo.CreateNoWindow = true;

            processInfo.WindowStyle = ProcessWindowStyle.Hidden;



            using (var process = new Process())
            {
                process.StartInfo = processInfo;

                process.Start();



                // *** Read the streams ***

                string output = process.StandardOutput.ReadToEnd();

                if (string.IsNullOrEmpty(output))

                    output = process.StandardError.ReadToEnd();



                return output;
            }
        }

        /// <summary>
        /// Runs on each key release in a field. TryParse leaves result at 0 when it fails, so an
        /// empty or non-numeric field is reset to "0" and the error cue plays. Start is then
        /// enabled unless all three fields read exactly "0".
        /// </summary>
        private void checkInt(object sender, KeyEventArgs e)//only accept intgiral number
        {
            int result = 0;
            //cast to text box to find if it's someone else
            TextBox txt = (TextBox)sender;
            // (?)if something is wrong go back to 0
            if (string.IsNullOrEmpty(txt.Text) || !Int32.TryParse(txt.Text, out result))
            {
                switch (txt.Name)
                {
                    case "hour1":
                        hour1.Text = result.ToString();
                        break;

                    case "minutes1":
                        minutes1.Text = result.ToString();
                        break;

                    case "second1":
                        second1.Text = result.ToString();
                        break;

                    
                }
                mediaPlayer.Close();
                mediaPlayer.Open(errorSound);
                mediaPlayer.Play();               
            }
            //for normal timer work
            if (hour1.Text == "0" && minutes1.Text == "0" && second1.Text == "0" )
                startBtn.IsEnabled = false;
            else
                startBtn.IsEnabled = true;
        }
        /// <summary>
        /// Maps the action box text to a shutdown switch: "Shutdown" gives "shutdown -s -t 0" and
        /// "Restart" gives "shutdown -r -t 0", where -t 0 means no delay. The text returned by
        /// ExecuteCommand is not used.
        /// </summary>
        private void DoWork(object sender, RoutedEventArgs e)//for shutdwon and restart function
        {
            string tmp = string.Empty;

            switch (action.Text)
            {
                case "Shutdown":
                    tmp = "s";
                    break;
                case "Restart":
                    tmp = "r";
                    break;
            }
            ExecuteCommand(string.Format("shutdown -{0} -t {1}", tmp, 0));
        }
    }
}
