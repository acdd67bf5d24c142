// Stand-in for SQL Server Management Objects (SMO only talks to SQL Server): the connection,
// server, backup device and restore types that PmsBackup.Restore uses.
namespace Microsoft.SqlServer.Management.Common
{
    using System.Data;

    public class ServerConnection
    {
        public ServerConnection(IDbConnection connection)
        {
            Connection = connection;
        }

        public IDbConnection Connection { get; private set; }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using System;
    using System.Collections.Generic;
    using Microsoft.SqlServer.Management.Common;

    public enum DeviceType
    {
        LogicalDevice,
        Tape,
        File,
        Pipe,
        VirtualDevice
    }

    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
        }

        public ServerConnection ConnectionContext { get; private set; }
    }

    public class BackupDeviceItem
    {
        public BackupDeviceItem(string name, DeviceType deviceType)
        {
            Name = name;
            DeviceType = deviceType;
        }

        public string Name { get; private set; }

        public DeviceType DeviceType { get; private set; }
    }

    public class Restore
    {
        public Restore()
        {
            Devices = new List<BackupDeviceItem>();
        }

        public List<BackupDeviceItem> Devices { get; private set; }

        public bool NoRecovery { get; set; }

        public bool ReplaceDatabase { get; set; }

        public string Database { get; set; }

        // Placeholder until the backup issue: loading a backup file is not written yet.
        public void SqlRestore(Server server)
        {
            throw new NotImplementedException("Restore is not written yet");
        }
    }
}
