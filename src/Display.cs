/*
 * Shows one sensor's temperature and its computed alcohol percentage on two seven-segment
 * displays, and raises alarms when a reading crosses a set threshold. Each UpdateDisplay call
 * refreshes both displays, then tests up to six temperature and six alcohol thresholds against the
 * previous reading stored on the sensor. On a crossing it lights an LED button, starts the 500 ms
 * blink timer and may start the siren. While a display blinks, new readings go to stored strings
 * that the timer flashes. Clicking the lit up or down button stops the timer and siren and puts
 * the stored values back.
 */
using System.Windows.Forms;
using System.Media;
using System;

namespace SmartDistiller
{
    public partial class Display : UserControl
    {
        /// <summary>
        /// Read on every update for the tool strip name label; the sensor field likewise supplies
        /// readings, threshold settings and the previous values written back at the end of each
        /// update.
        /// </summary>
        public Controller controller;
        public Sensor sensor;
        /// <summary>
        /// Passed to the alcohol conversion on each update and to the sensor edit dialog.
        /// </summary>
        private SQLiteManager sqlManager;
        /// <summary>
        /// While thermoThreshold or alcoholThreshold is set, UpdateDisplay puts new readings into
        /// oldValue (temperature) or oldAlcoholValue instead of the display, so the blink timer
        /// shows the latest value.
        /// </summary>
        private bool thermoThreshold;
        private bool alcoholThreshold;
        /// <summary>
        /// Temperature text that the blink timer flashes and that an acknowledge click writes back
        /// to ssaThermo; oldAlcoholValue plays the same part for ssaAlcohol.
        /// </summary>
        private string oldValue;
        private string oldAlcoholValue;
        /// <summary>
        /// Non-null from the moment PlaySirena starts a sound until an acknowledge click stops and
        /// disposes it, and PlaySirena returns early while it is set; after a one-shot Play the
        /// field stays set, so no further siren starts before acknowledgement.
        /// </summary>
        private SoundPlayer player;
        /// <summary>
        /// Arms the matching acknowledge button: set by any up crossing (thresholdDn by any down
        /// crossing) and cleared only by that button's click, which otherwise does nothing.
        /// </summary>
        private bool thresholdUp;
        private bool thresholdDn;
        private WeatherService weather;


        /// <summary>
        /// InitializeComponent must run before UpdateDisplay, which writes the child controls, and
        /// weather must be stored first too because UpdateDisplay reads the corrected pressure from
        /// it. All alarm flags start false, so the first update shows readings directly and tests
        /// against whatever previous values the sensor already carries.
        /// </summary>
        public Display(Controller cntr, Sensor sens, SQLiteManager sql, WeatherService weather)
        {
            InitializeComponent();
            controller = cntr;
            sensor = sens;
            sqlManager = sql;
            this.weather = weather;
            thermoThreshold = false;
            alcoholThreshold = false;
            thresholdUp = false;
            thresholdDn = false;
            UpdateDisplay();
        }

        /// <summary>
        /// Temperature is formatted with two decimals and any comma replaced by a dot, so a
        /// comma-decimal culture still yields text like 78.35; with Thermo or Alcohol off that
        /// display gets an empty string unless it is blinking. Alcohol comes from ThermoToAlcohol
        /// using the current temperature, the corrected pressure and the sensor's two table
        /// settings.
        /// </summary>
        public void UpdateDisplay()
        {
            lbControllerName.Text = controller.Name;
            lbSensorName.Text = sensor.Name;
            // Отображение температуры
            if (thermoThreshold) // Если превышен порог, мигаем значением (если таймер включен)
                oldValue = sensor.Celsius.ToString("F2").Replace(",", ".");
            else
                ssaThermo.Value = sensor.Thermo ? sensor.Celsius.ToString("F2").Replace(",", ".") : "";
            // Отображение алкоголя
            double alco = ThermoToAlcohol.Instance().GetAlcohol(sensor.Celsius, weather.GetPressureCorrected(), sensor.TableThermoAlco, sensor.TablePressure, sqlManager);
            // A computed value of exactly 0 is shown as Error, while for example 40.5 becomes
            // 40.50; the 0 still takes part in the alcohol threshold tests below and is stored as
            // the previous value.
            string alcoStr = alco == 0 ? "Error" : alco.ToString("F2").Replace(",", ".");
            if (alcoholThreshold) // Если превышен порог, мигаем значением (если таймер включен)
                oldAlcoholValue = alcoStr;
            else
                ssaAlcohol.Value = sensor.Alcohol ? alcoStr : "";
            // Выполняем проверку на порог превышения
            //----------------------------------------------
            //  Температура
            //----------------------------------------------
            // Порог превышения 0
            if (sensor.ThresholdThermoUp)
            {
                // Fires only on the update where the value crosses from below: with threshold 78,
                // previous 77.9 and current 78.1 it fires, and the next update with previous 78.1
                // does not fire again even if the temperature stays above.
                if ((sensor.Celsius >= sensor.ThresholdThermoUpValue) && (sensor.thermoPre < sensor.ThresholdThermoUpValue))
                {
                    btThresholdUp.Image = Properties.Resources.red_led_on;
                    thermoThreshold = true;
                    thresholdUp = true;
                    // Only the first crossing while the timer is off captures the displayed text,
                    // starts blinking and tries the siren; later crossings during an alarm just
                    // set flags and the LED.
                    if (!timerDisplay.Enabled)
                    {
                        oldValue = ssaThermo.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог превышения 1
            if (sensor.ThresholdThermoUp1)
            {
                // Same crossing test as threshold 0 with the second upward value; all three upward
                // thresholds share the one up LED and acknowledge button.
                if ((sensor.Celsius >= sensor.ThresholdThermoUpValue1) && (sensor.thermoPre < sensor.ThresholdThermoUpValue1))
                {
                    btThresholdUp.Image = Properties.Resources.red_led_on;
                    thermoThreshold = true;
                    thresholdUp = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldValue = ssaThermo.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог превышения 2
            if (sensor.ThresholdThermoUp2)
            {
                if ((sensor.Celsius >= sensor.ThresholdThermoUpValue2) && (sensor.thermoPre < sensor.ThresholdThermoUpValue2))
                {
                    btThresholdUp.Image = Properties.Resources.red_led_on;
                    thermoThreshold = true;
                    thresholdUp = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldValue = ssaThermo.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог снижения 0
            if (sensor.ThresholdThermoDn)
            {
                // Mirror of the upward test: fires when the previous value was above the threshold
                // and the current one is at or below it, e.g. threshold 60, previous 60.2, current
                // 59.8.
                if ((sensor.Celsius <= sensor.ThresholdThermoDnValue) && (sensor.thermoPre > sensor.ThresholdThermoDnValue))
                {
                    btThresholdDown.Image = Properties.Resources.red_led_on;
                    thermoThreshold = true;
                    thresholdDn = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldValue = ssaThermo.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог снижения 1
            if (sensor.ThresholdThermoDn1)
            {
                if ((sensor.Celsius <= sensor.ThresholdThermoDnValue1) && (sensor.thermoPre > sensor.ThresholdThermoDnValue1))
                {
                    btThresholdDown.Image = Properties.Resources.red_led_on;
                    thermoThreshold = true;
                    thresholdDn = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldValue = ssaThermo.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог снижения 2
            if (sensor.ThresholdThermoDn2)
            {
                if ((sensor.Celsius <= sensor.ThresholdThermoDnValue2) && (sensor.thermoPre > sensor.ThresholdThermoDnValue2))
                {
                    btThresholdDown.Image = Properties.Resources.red_led_on;
                    thermoThreshold = true;
                    thresholdDn = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldValue = ssaThermo.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            //------------------------------------------
            //  Алкоголь
            //------------------------------------------
            // Порог превышения 0
            if (sensor.ThresholdAlcoholUp)
            {
                // Alcohol tests compare the freshly computed alco with alcoholPre, the alco stored
                // by the previous update, and share the LEDs, timer and siren with the temperature
                // tests.
                if ((alco >= sensor.ThresholdAlcoholUpValue) && (sensor.alcoholPre < sensor.ThresholdAlcoholUpValue))
                {
                    btThresholdUp.Image = Properties.Resources.red_led_on;
                    alcoholThreshold = true;
                    thresholdUp = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldAlcoholValue = ssaAlcohol.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог превышения 1
            if (sensor.ThresholdAlcoholUp1)
            {
                if ((alco >= sensor.ThresholdAlcoholUpValue1) && (sensor.alcoholPre < sensor.ThresholdAlcoholUpValue1))
                {
                    btThresholdUp.Image = Properties.Resources.red_led_on;
                    alcoholThreshold = true;
                    thresholdUp = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldAlcoholValue = ssaAlcohol.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог превышения 2
            if (sensor.ThresholdAlcoholUp2)
            {
                if ((alco >= sensor.ThresholdAlcoholUpValue2) && (sensor.alcoholPre < sensor.ThresholdAlcoholUpValue2))
                {
                    btThresholdUp.Image = Properties.Resources.red_led_on;
                    alcoholThreshold = true;
                    thresholdUp = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldAlcoholValue = ssaAlcohol.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог снижения 0
            if (sensor.ThresholdAlcoholDn)
            {
                if ((alco <= sensor.ThresholdAlcoholDnValue) && (sensor.alcoholPre > sensor.ThresholdAlcoholDnValue))
                {
                    btThresholdDown.Image = Properties.Resources.red_led_on;
                    alcoholThreshold = true;
                    thresholdDn = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldAlcoholValue = ssaAlcohol.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог снижения 1
            if (sensor.ThresholdAlcoholDn1)
            {
                if ((alco <= sensor.ThresholdAlcoholDnValue1) && (sensor.alcoholPre > sensor.ThresholdAlcoholDnValue1))
                {
                    btThresholdDown.Image = Properties.Resources.red_led_on;
                    alcoholThreshold = true;
                    thresholdDn = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldAlcoholValue = ssaAlcohol.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Порог снижения 2
            if (sensor.ThresholdAlcoholDn2)
            {
                if ((alco <= sensor.ThresholdAlcoholDnValue2) && (sensor.alcoholPre > sensor.ThresholdAlcoholDnValue2))
                {
                    btThresholdDown.Image = Properties.Resources.red_led_on;
                    alcoholThreshold = true;
                    thresholdDn = true;
                    if (!timerDisplay.Enabled)
                    {
                        oldAlcoholValue = ssaAlcohol.Value;
                        timerDisplay.Enabled = true;
                        PlaySirena();
                    }
                }
            }
            // Сохраняем старые значения
            sensor.alcoholPre = alco;
            // Previous values are written only after every test, since each crossing test needs
            // the last update's value; written earlier, both sides of each comparison would hold
            // the current value and nothing would fire. timePre is stored here but not read in
            // this control.
            sensor.thermoPre = sensor.Celsius;
            sensor.timePre = DateTime.Now;
        }

        private void PlaySirena()
        {
            if (!sensor.Sirena) return; // Если звук выключен, то выходим
            if (player != null) return; // Если звучит, то пропускаем
            player = new SoundPlayer(Properties.Resources.sirena);
            if (sensor.Sirena_cycle) // Если включено, то воспроизводим по кругу
                player.PlayLooping();
            else // иначе - одноразово
                player.Play();
        }

        /// <summary>
        /// Opens the sensor settings dialog modally, calling StopUpdateControllers on the parent
        /// form before it and StartUpdateControllers after it closes.
        /// </summary>
        private void btEdit_Click(object sender, EventArgs e)
        {
            // The as cast yields null when the control is not hosted on a MainForm, and the
            // StopUpdateControllers call would then throw, so this control must sit on a MainForm.
            MainForm mainForm = ParentForm as MainForm;
            SensorForm sensorForm = new SensorForm();
            sensorForm.InitializeSensor(sensor, sqlManager);
            mainForm.StopUpdateControllers();
            sensorForm.ShowDialog();
            // A form shown with ShowDialog is not disposed on close, so it is disposed here before
            // updates resume.
            sensorForm.Dispose();
            mainForm.StartUpdateControllers();
        }

        /// <summary>
        /// Acknowledges an alarm, and does nothing unless an up threshold fired. It stops the timer
        /// and siren, puts the stored values back on whichever display was blinking, and leaves thresholdDn
        /// and its LED as they are.
        /// </summary>
        private void btThresholdUp_Click(object sender, EventArgs e)
        {
            if (thresholdUp)
            {
                btThresholdUp.Image = Properties.Resources.red_led_off;
                // Stopping the timer and clearing the blink flags ends the flashing; writing back
                // the stored text matters because the last tick may have left a display empty.
                timerDisplay.Enabled = false;
                if (player != null)
                {
                    player.Stop();
                    player.Dispose();
                    player = null;
                }
                if (thermoThreshold)
                {
                    // oldValue holds the latest reading, since UpdateDisplay wrote readings there
                    // instead of the display while the flag was set.
                    ssaThermo.Value = oldValue;
                    thermoThreshold = false;
                }
                if (alcoholThreshold)
                {
                    ssaAlcohol.Value = oldAlcoholValue;
                    alcoholThreshold = false;
                }
                thresholdUp = false;
            }
        }

        /// <summary>
        /// Acknowledges a down alarm the same way: only when thresholdDn is set, stopping timer and
        /// siren and restoring both blinking displays, while thresholdUp and its LED stay as they
        /// are.
        /// </summary>
        private void btThresholdDown_Click(object sender, EventArgs e)
        {
            if (thresholdDn)
            {
                btThresholdDown.Image = Properties.Resources.red_led_off;
                timerDisplay.Enabled = false;
                if (player != null)
                {
                    player.Stop();
                    player.Dispose();
                    player = null;
                }
                if (thermoThreshold)
                {
                    ssaThermo.Value = oldValue;
                    thermoThreshold = false;
                }
                if (alcoholThreshold)
                {
                    ssaAlcohol.Value = oldAlcoholValue;
                    alcoholThreshold = false;
                }
                thresholdDn = false;
            }
        }

        /// <summary>
        /// Runs every 500 ms while an alarm is active. It toggles each blinking display between
        /// empty and its stored value, so one on/off cycle takes a second.
        /// </summary>
        private void timerDisplay_Tick(object sender, EventArgs e)
        {
            // An empty Value is the off phase; a display whose stored text is also empty stays
            // blank through both phases.
            if (thermoThreshold)
            {
                if (ssaThermo.Value == "")
                    ssaThermo.Value = oldValue;
                else
                    ssaThermo.Value = "";
            }
            if (alcoholThreshold)
            {
                if (ssaAlcohol.Value == "")
                    ssaAlcohol.Value = oldAlcoholValue;
                else
                    ssaAlcohol.Value = "";
            }
        }
    }
}
