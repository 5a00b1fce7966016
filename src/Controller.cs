using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace SmartDistiller
{
    public delegate void ControllerUpdated(Controller controller);

    /// <summary>
    /// Контроллер с его строкой в [controllers] и датчиками из [sensors]. Объекты Sensor живут всё
    /// время жизни контроллера: Display держит ссылки на них, Update только меняет их показания.
    /// </summary>
    public class Controller
    {
        private SQLiteManager sqlManager;
        private ControllerUpdated updated;
        private long id;

        public string Uid { get; }
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public bool IsActive { get; set; }
        public bool StopUpdate { get; set; }
        public List<Sensor> Sensors { get; } = new List<Sensor>();

        /// <summary>
        /// Находит строку контроллера по uid или добавляет новую. С настоящим адресом (не 0)
        /// сразу читает показания датчиков.
        /// </summary>
        public Controller(string uid, int ip, SQLiteManager sql, ControllerUpdated updated)
        {
            Uid = uid;
            IpAddress = IPAddressUtils.IntToIp(ip);
            sqlManager = sql;
            this.updated = updated;

            DataTable dt = sqlManager.Query("Select [id], [name] From [controllers] Where [uid] = @uid", new SQLiteParameter("@uid", uid));
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt64(dt.Rows[0]["id"]);
                Name = dt.Rows[0]["name"].ToString();
            }
            else
            {
                Name = "Новый контроллер";
                id = sqlManager.ExecuteNonQuery("Insert Into [controllers] ([uid], [name]) Values (@uid, @name)",
                    new SQLiteParameter("@uid", uid), new SQLiteParameter("@name", Name));
            }
            foreach (DataRow dr in sqlManager.Query("Select * From [sensors] Where [controller] = @id", new SQLiteParameter("@id", id)).Rows)
                Sensors.Add(new Sensor(dr));

            Update();
        }

        /// <summary>
        /// Опрашивает контроллер, раздаёт показания датчикам, новые датчики записывает в
        /// [sensors]. По адресу 0.0.0.0 (контроллер ещё не найден) запроса нет, он неактивен.
        /// </summary>
        public void Update()
        {
            if (StopUpdate) return;
            List<Sensor> readings = IpAddress == "0.0.0.0" ? null : WebClient.Sensors(IpAddress);
            IsActive = readings != null;
            if (readings != null)
            {
                foreach (Sensor reading in readings)
                {
                    Sensor sensor = Sensors.Find(s => s.Code == reading.Code);
                    if (sensor == null) sensor = AddSensor(reading);
                    sensor.Celsius = reading.Celsius;
                }
            }
            if (updated != null) updated(this);
        }

        /// <summary>
        /// Новый датчик со значениями по умолчанию из new Sensor(): Sensor(DataRow) не читает
        /// строку, где хоть одно значение NULL.
        /// </summary>
        private Sensor AddSensor(Sensor reading)
        {
            Sensor s = new Sensor();
            s.Code = reading.Code;
            s.Chip = reading.Chip;
            s.Name = "Новый датчик";
            s.Id = sqlManager.ExecuteNonQuery("Insert Into [sensors] ([controller], [uid], [chip], [name], [thermo], [alcohol]"
                + ", [th_thermo_up], [th_thermo_up_value], [th_thermo_up1], [th_thermo_up_value1], [th_thermo_up2], [th_thermo_up_value2]"
                + ", [th_thermo_dn], [th_thermo_dn_value], [th_thermo_dn1], [th_thermo_dn_value1], [th_thermo_dn2], [th_thermo_dn_value2]"
                + ", [th_alcohol_up], [th_alcohol_up_value], [th_alcohol_up1], [th_alcohol_up_value1], [th_alcohol_up2], [th_alcohol_up_value2]"
                + ", [th_alcohol_dn], [th_alcohol_dn_value], [th_alcohol_dn1], [th_alcohol_dn_value1], [th_alcohol_dn2], [th_alcohol_dn_value2]"
                + ", [table_thermo], [table_press], [sirena], [sirena_cycle])"
                + " Values (@controller, @uid, @chip, @name, @thermo, @alcohol, @tu, @tuv, @tu1, @tuv1, @tu2, @tuv2, @td, @tdv, @td1, @tdv1, @td2, @tdv2"
                + ", @au, @auv, @au1, @auv1, @au2, @auv2, @ad, @adv, @ad1, @adv1, @ad2, @adv2, @table_thermo, @table_press, @sirena, @sirena_cycle)",
                new SQLiteParameter("@controller", id), new SQLiteParameter("@uid", s.Code), new SQLiteParameter("@chip", s.Chip),
                new SQLiteParameter("@name", s.Name), Flag("@thermo", s.Thermo), Flag("@alcohol", s.Alcohol),
                Flag("@tu", s.ThresholdThermoUp), new SQLiteParameter("@tuv", s.ThresholdThermoUpValue),
                Flag("@tu1", s.ThresholdThermoUp1), new SQLiteParameter("@tuv1", s.ThresholdThermoUpValue1),
                Flag("@tu2", s.ThresholdThermoUp2), new SQLiteParameter("@tuv2", s.ThresholdThermoUpValue2),
                Flag("@td", s.ThresholdThermoDn), new SQLiteParameter("@tdv", s.ThresholdThermoDnValue),
                Flag("@td1", s.ThresholdThermoDn1), new SQLiteParameter("@tdv1", s.ThresholdThermoDnValue1),
                Flag("@td2", s.ThresholdThermoDn2), new SQLiteParameter("@tdv2", s.ThresholdThermoDnValue2),
                Flag("@au", s.ThresholdAlcoholUp), new SQLiteParameter("@auv", s.ThresholdAlcoholUpValue),
                Flag("@au1", s.ThresholdAlcoholUp1), new SQLiteParameter("@auv1", s.ThresholdAlcoholUpValue1),
                Flag("@au2", s.ThresholdAlcoholUp2), new SQLiteParameter("@auv2", s.ThresholdAlcoholUpValue2),
                Flag("@ad", s.ThresholdAlcoholDn), new SQLiteParameter("@adv", s.ThresholdAlcoholDnValue),
                Flag("@ad1", s.ThresholdAlcoholDn1), new SQLiteParameter("@adv1", s.ThresholdAlcoholDnValue1),
                Flag("@ad2", s.ThresholdAlcoholDn2), new SQLiteParameter("@adv2", s.ThresholdAlcoholDnValue2),
                new SQLiteParameter("@table_thermo", s.TableThermoAlco), new SQLiteParameter("@table_press", s.TablePressure),
                Flag("@sirena", s.Sirena), Flag("@sirena_cycle", s.Sirena_cycle));
            Sensors.Add(s);
            return s;
        }

        // Флаги хранятся как 1 и 0: Sensor(DataRow) признаёт включённым только "1"
        private static SQLiteParameter Flag(string name, bool value)
        {
            return new SQLiteParameter(name, value ? 1 : 0);
        }

        /// <summary>
        /// Удаляет строки датчиков контроллера и его строку в [controllers].
        /// </summary>
        public void DeleteController()
        {
            sqlManager.ExecuteNonQuery("Delete From [sensors] Where [controller] = @id", new SQLiteParameter("@id", id));
            sqlManager.ExecuteNonQuery("Delete From [controllers] Where [id] = @id", new SQLiteParameter("@id", id));
        }
    }
}
