// SKELETON (to be replaced)
using System;
using System.Collections.Generic;
namespace SmartDistiller {
    public delegate void ControllerUpdated(Controller controller);
    public class Controller {
        public Controller(string uid, int ip, SQLiteManager sql, ControllerUpdated updated) { }
        public string Uid { get; }
        public string Name { get; set; }
        public string IpAddress { get; set; }
        public bool IsActive { get; set; }
        public bool StopUpdate { get; set; }
        public List<Sensor> Sensors { get; } = new List<Sensor>();
        public void Update() { }
        public void DeleteController() { }
    }
}
