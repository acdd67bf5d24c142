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
    using System.Data;
    using System.IO;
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

        // Loads the file that the BackupAndRestore procedure wrote: its first line marks it as a
        // backup, each other line is a statement (emptying a table or adding a row), all run on
        // Database in one transaction. A file without that first line is refused untouched.
        public void SqlRestore(Server server)
        {
            string[] lines = File.ReadAllLines(Devices[0].Name);
            if (lines.Length == 0 || lines[0] != "-- PMS backup")
            {
                throw new InvalidOperationException(Devices[0].Name + " is not a backup file.");
            }
            IDbConnection connection = server.ConnectionContext.Connection;
            connection.ChangeDatabase(Database);
            using (IDbTransaction transaction = connection.BeginTransaction())
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    IDbCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    command.CommandText = lines[i];
                    command.ExecuteNonQuery();
                }
                transaction.Commit();
            }
        }
    }
}
