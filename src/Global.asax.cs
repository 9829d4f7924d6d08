/*
 * Sets up the application and runs the background PLC poller. Application_Start seeds every
 * application-state key the pages read, loads the SQL connection string and PLC address from a
 * two-line text file, and starts a thread running Monitoring. That thread connects a Modbus TCP
 * client through the native library and reads 64 holding registers about once a second. It decodes
 * them into application-state values and inserts the temperatures into a database table.
 * Session_Start and Session_End keep the per-session login flag that pairs with the
 * application-wide one the login pages use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Threading;

namespace BP_V1
{
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Created in Application_Start, then opened, used and reopened only by the Monitoring
        /// thread.
        /// </summary>
        private SqlConnection myConnection;
        /// <summary>
        /// Native Modbus client handle; it is replaced whenever Monitoring recreates the client
        /// after a connection error.
        /// </summary>
        IntPtr FHandle;
        /// <summary>
        /// Receives register data; 128 slots are allocated, but each read fills only indices 0 to
        /// 63.
        /// </summary>
        ushort[] Values;

        /// <summary>
        /// Polling thread; Monitoring never returns, so the thread runs for the life of the
        /// application.
        /// </summary>
        System.Threading.Thread TH;
        
        /// <summary>
        /// First line of the config file, used as the SQL connection string.
        /// </summary>
        string LogovanieSQL;
        /// <summary>
        /// Second line of the config file, the PLC address passed to DllNewClient with port 502 and
        /// slave ID 1.
        /// </summary>
        string IP_PLC;

        #region DLL import data
            /// <summary>
            /// Entry points of the native Modbus library; Monitoring treats a zero return or a zero
            /// LastClientError as success. The explicit MarshalAs LPStr sends the IP as a narrow
            /// string even though CharSet is Unicode.
            /// </summary>
            [DllImport("ModbusLibrary.dll", EntryPoint = "NewClient", CharSet = CharSet.Unicode)]
            protected static extern IntPtr DllNewClient([MarshalAs(UnmanagedType.LPStr)]string IP, ushort Port, ushort SlaveID);

            [DllImport("ModbusLibrary.dll", EntryPoint = "ConnectClient", CharSet = CharSet.Unicode)]
            protected static extern int DllConnectClient(IntPtr Client);

            [DllImport("ModbusLibrary.dll", EntryPoint = "DisconnectClient", CharSet = CharSet.Unicode)]
            protected static extern int DllDisconnectClient(IntPtr Client);

            /// <summary>
            /// Takes a pointer to a ushort pointer; Monitoring passes the address of its buffer
            /// pointer.
            /// </summary>
            [DllImport("ModbusLibrary.dll", EntryPoint = "ReadHoldingRegisters", CharSet = CharSet.Unicode)]
            unsafe protected static extern int DllReadHoldingRegisters(IntPtr client, ushort from, ushort count, ushort** values);

            [DllImport("ModbusLibrary.dll", EntryPoint = "WriteHoldingRegisters", CharSet = CharSet.Unicode)]
            protected static extern int DllWriteHoldingRegisters(IntPtr client, ushort from, ushort count, ushort[] values);

            [DllImport("ModbusLibrary.dll", EntryPoint = "GetErrorMessage", CharSet = CharSet.Unicode)]
            unsafe protected static extern char* DllGetErrorMessage(ushort ErrorCode);

            [DllImport("ModbusLibrary.dll", EntryPoint = "LastClientError", CharSet = CharSet.Unicode)]
            protected static extern int DllLastClientError(IntPtr Client);
        #endregion
       
        void Application_Start(object sender, EventArgs e) 
        {
           
            // Initial values
            Application["Loged"] = false;
            // Every key that the pages cast with (bool) or read must exist before the first PLC
            // read, or unboxing a missing entry fails. Temperatures start as int 0 and later
            // become strings, and Convert.ToString prints either form.
            Application["PLC_OK"] = false;
            Application["TMP0"] = 0;
            Application["TMP1"] = 0;
            Application["TMP2"] = 0;
            Application["TMP3"] = 0;
            Application["TMP4"] = 0;
            Application["TMP5"] = 0;
            Application["TMP6"] = 0;
            Application["LVL"] = 0;
            Application["PRS"] = 0;
            Application["LimitLevel1"] = false;
            Application["LimitLevel2"] = false;
            Application["LimitLevel3"] = false;
            Application["LimitLevel4"] = false;
            Application["Heater1"] = false;
            Application["Heater2"] = false;
            Application["Solen"] = false;
            Application["PumpW"] = false;
            Application["PumpC"] = false;
            Application["pressOverflow"] = false;
            Application["levelOverflow"] = false;
            Application["A_OSM_ResetModel"] = false;
            // Boxed as byte, so unboxing it later needs that exact type.
            Application["A_OSM_SModelPace"] = (byte)0;
            Application["A_Man_Solenoid"] = false;
            Application["A_Man_PumpCool"] = false;
            Application["A_OSM_WaterFull"] = false;
            Application["A_Man_Heater1"] = false;
            Application["A_Man_H1c"] = false;
            Application["A_Man_Heater1power"] = (byte)0;
            Application["A_Flask1TempZ"] = (ushort)0;
            Application["A_Man_Heater2"] = false;
            Application["A_Man_H2c"] = false;
            Application["A_Man_Heater2power"] = (byte)0;
            Application["A_Flask2TempZ"] = (ushort)0;
            Application["A_Man_FridgeOn"] = false;
            Application["A_PushButtonU"] = false;
            Application["A_PushButtonD"] = false;
            

            // Read Configure from txt file
            System.IO.FileStream FS = new System.IO.FileStream("C:/SP_V1.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read);

            char Pom;
            while ((Pom = (char)FS.ReadByte()) != 13 && Pom != '\uffff') LogovanieSQL += Pom;
                // Skips the line feed after the carriage return, so the second loop starts at the
                // PLC address. For example, "A\r\nB" gives "A" and "B".
                FS.ReadByte();

            while ((Pom = (char)FS.ReadByte()) != 13 && Pom != '\uffff') IP_PLC += Pom;

            FS.Close();
            
            myConnection = new System.Data.SqlClient.SqlConnection();
            Values = new ushort[128];

            // The poller starts only after the config strings and the connection object exist,
            // because Monitoring uses them at once.
            TH = new System.Threading.Thread(Monitoring);
            TH.Start();

            Application["Loged"] = false;

                  
        }

        void Application_End(object sender, EventArgs e) 
        {
        }

        void Application_Error(object sender, EventArgs e) 
        {
        }

        /// <summary>
        /// Session defaults: both date strings are today in MM.dd.yyyy form, the hour range is 0 to
        /// 23, and the session starts logged out.
        /// </summary>
        void Session_Start(object sender, EventArgs e) 
        {
            // Pociatocne hodnoty
            Session["OD"] = System.DateTime.Now.ToString("MM.dd.yyyy");
            Session["DO"] = System.DateTime.Now.ToString("MM.dd.yyyy");
            Session["TimeOD"] = 0;
            Session["TimeDO"] = 23;
            Session["loged"] = false;
            
      
        }

        void Session_End(object sender, EventArgs e) 
        {
            // Clears the application-wide login only when it matches this session's flag. If both
            // are true, this session held the login and it is released. If both are false, nothing
            // changes. A logged-out session ending while another user is logged in leaves that
            // login in place.
            if((bool)Application["Loged"]==(bool)Session["loged"])
                Application["Loged"] = false;
        }

        // Read Data from Dll
        private unsafe void Monitoring()
        {
            // Runs forever on the polling thread and gates each cycle on err (the last client
            // error) and NotErrDBConnection. With both good, it reads and publishes the registers
            // every second. Otherwise it waits 30 seconds, recreates the client and, if needed,
            // reopens the database.
            bool NotErrDBConnection = false;
            int err, code = 0;
            string Chyba;
            string Chyba1;

            // Open Connection

            Application["ModBus"] = FHandle = DllNewClient(IP_PLC, 502, 1);
            // The outcome of connecting is taken from LastClientError, not from the return value.
            DllConnectClient(FHandle);
            err = DllLastClientError(FHandle);

            // If this first open fails, NotErrDBConnection stays false, so the loop goes straight
            // to the 30-second retry branch.
            myConnection.ConnectionString = LogovanieSQL;

            try
            {
                myConnection.Open();
                NotErrDBConnection = true;
            }
            catch (Exception e)
            {
                Chyba1 = e.ToString();
            }

            while (true)
            {
                if (err == 0 && NotErrDBConnection)
                {
                    // Allocation memory and save value from PLC
                    code = 0;                 
                    // 128 bytes holds the 64 ushort registers requested below.
                    IntPtr pointer = Marshal.AllocHGlobal(128);
                    ushort* data = (ushort*)pointer.ToPointer();

                    // Reads 64 registers starting at address 1 into Values[0..63]. code is this
                    // call's status and err is the client's; both must be zero for the values to
                    // be published.
                    code = DllReadHoldingRegisters(FHandle, 1, 64, &data);

                    for (int i = 0; i < 64; i++) Values[i] = data[i];
       
                    // Free memory
                    Marshal.FreeHGlobal((IntPtr)data);
                    err = DllLastClientError(FHandle);

                    if (err == 0 && code == 0)
                    {
                        // Write data to Application Values
                        Application["PLC_OK"] = true;
                        // Raw values are tenths of a degree: register 235 becomes "23.5",
                        // formatted with the current culture.
                        Application["TMP0"] = (Convert.ToDouble(Values[0]) / 10).ToString();
                        Application["TMP1"] = (Convert.ToDouble(Values[1]) / 10).ToString();
                        Application["TMP2"] = (Convert.ToDouble(Values[2]) / 10).ToString();
                        Application["TMP3"] = (Convert.ToDouble(Values[3]) / 10).ToString();
                        Application["TMP4"] = (Convert.ToDouble(Values[4]) / 10).ToString();
                        Application["TMP5"] = (Convert.ToDouble(Values[5]) / 10).ToString();
                        Application["TMP6"] = (Convert.ToDouble(Values[6]) / 10).ToString();
                        Application["TMP7"] = (Convert.ToDouble(Values[7]) / 10).ToString();

                        // Linear scaling truncated to two decimals. Raw 33 gives (33-14)/39*100 =
                        // 48.71, cast to int 48, then 0.48, and raw 53 gives 1. The int cast
                        // truncates toward zero, so raw 0 gives -0.35.
                        Application["LVL"] = ((int)((Convert.ToDouble(Values[8]) - 14) / 39 * 100) / 100d).ToString();
                        // Pressure uses the same scheme: raw 288 gives (288-39)/498*100 = 50, so
                        // 0.5, and raw 537 gives 1.
                        Application["PRS"] = ((int)((Convert.ToDouble(Values[9]) - 39) / 498 * 100) / 100d).ToString();
                      
                        // Each register packs two flags, the low byte (value % 256) and the high
                        // byte (value / 256), each true when nonzero. For example, 0x0100 makes
                        // levelOverflow false and pressOverflow true.
                        Application["levelOverflow"] = !(Values[20] % 256 == 0);
                        Application["pressOverflow"] = !(Values[20] / 256 == 0);
                        
                        Application["LimitLevel1"] = !(Values[21] % 256 == 0);
                        Application["LimitLevel2"] = !(Values[21] / 256 == 0);
                        Application["LimitLevel3"] = !(Values[22] % 256 == 0);
                        Application["LimitLevel4"] = !(Values[22] / 256 == 0);
                        
                        Application["PushButtonU"] = !(Values[30] % 256 == 0);
                        Application["PushButtonD"] = !(Values[30] / 256 == 0);
                        Application["Solen"] = !(Values[31] % 256 == 0);
                        Application["PumpC"] = !(Values[31] / 256 == 0);
                        Application["PumpW"] = !(Values[32] % 256 == 0);
                        Application["Heater1"] = !(Values[32] / 256 == 0);
                        Application["Heater2"] = !(Values[33] % 256 == 0);
                        Application["Fridge"] = !(Values[33] / 256 == 0);
                       
                        Application["FridgeBlocking"] = !(Values[34] % 256 == 0);
                        Application["LedU"] = !(Values[34] / 256 == 0);
                        Application["LedD"] = !(Values[35] % 256 == 0);
                        Application["Acoustic"] = !(Values[35] / 256 == 0);
                        
                        Application["Model"] = !(Values[36] % 256 == 0);                        
                        // The high byte of register 36 is kept as a number, not as a flag.
                        Application["SafetyState"] = (byte)(Values[36] / 256);
 

                     
                        // Two registers combine into one value, high word first: 1 and 2 give
                        // 65538. The sum is int arithmetic, so a high word of 32768 or more goes
                        // beyond int.MaxValue.
                        Application["FridgeTimeAct"] = Values[40] * 65536 + Values[41];
                        Application["FridgeTime"] = Values[42] * 65536 + Values[43];


                        // Save TMP VAlues to database
                        try
                        {
                            // A row is inserted only after a fully successful read. The INSERT
                            // names no columns, so the timestamp string and @T1 to @T7 (TMP0 to
                            // TMP6) must follow the table's column order.
                            using (SqlCommand myCommand = myConnection.CreateCommand())
                            {
                                myCommand.CommandText = "INSERT INTO Teploty Values (@Cas, @T1, @T2, @T3, @T4, @T5, @T6 , @T7)";

                                     myCommand.Parameters.AddWithValue("@Cas", System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));

                                     myCommand.Parameters.AddWithValue("@T1", Application["TMP0"]);
                                     myCommand.Parameters.AddWithValue("@T2", Application["TMP1"]);
                                     myCommand.Parameters.AddWithValue("@T3", Application["TMP2"]);
                                     myCommand.Parameters.AddWithValue("@T4", Application["TMP3"]);
                                     myCommand.Parameters.AddWithValue("@T5", Application["TMP4"]);
                                     myCommand.Parameters.AddWithValue("@T6", Application["TMP5"]);
                                     myCommand.Parameters.AddWithValue("@T7", Application["TMP6"]);
                                
                                myCommand.ExecuteNonQuery();
                            }
                            //Uploud do SQL
                        }
                        catch (Exception e)
                        {
                            Chyba = e.ToString();
                            // After an insert failure, the fast loop continues only while the
                            // connection is still open. A closed connection sends the next cycle
                            // to the reconnect branch, which reopens it.
                            NotErrDBConnection = myConnection.State == System.Data.ConnectionState.Open;
                        }
                    }
                    else
                    {
                        // A failed read resets the PLC link with a 500 ms pause. If only err is
                        // set, the next cycle falls to the 30-second branch instead.
                        if (code != 0)
                        {
                            Application["PLC_OK"] = false;
                            DllDisconnectClient(FHandle);
                            System.Threading.Thread.Sleep(500);
                            DllConnectClient(FHandle);
                            err = DllLastClientError(FHandle);
                        }
                    }
                    // The poll period is one second plus however long the cycle itself took.
                    System.Threading.Thread.Sleep(1000);
                }
                else
                {
                    // Slow recovery path: wait 30 seconds, discard and recreate the client,
                    // publish the new handle in application state, and reconnect.
                    System.Threading.Thread.Sleep(30000);
                    DllDisconnectClient(FHandle);
                    Application["ModBus"] = FHandle = DllNewClient(IP_PLC, 502, 1);
                    DllConnectClient(FHandle);
                    err = DllLastClientError(FHandle);

                    // Reopens only a connection that never opened or was found closed.
                    if (!NotErrDBConnection)
                    {
                        try
                        {
                            myConnection.Open();
                            NotErrDBConnection = true;
                        }
                        catch (Exception e)
                        {
                            Chyba1 = e.ToString();
                        }
                    }

                }
            }

        }

       

    }
}
