/* Stand-in for the native ModbusLibrary.dll that Global.asax.cs imports: a Modbus TCP client over
   libmodbus with the five functions the site calls. Built as libModbusLibrary.so. */
#include <errno.h>
#include <stdint.h>
#include <modbus.h>

static int last_error;

static int done(int rc)
{
    last_error = rc < 0 ? errno : 0;
    return last_error;
}

modbus_t *NewClient(const char *ip, uint16_t port, uint16_t slave)
{
    modbus_t *client = modbus_new_tcp(ip, port);
    done(client ? modbus_set_slave(client, slave) : -1);
    return client;
}

int ConnectClient(modbus_t *client)
{
    return done(client ? modbus_connect(client) : -1);
}

int DisconnectClient(modbus_t *client)
{
    if (client) modbus_close(client);
    return done(0);
}

/* Fills the buffer that *values points to with count registers from address from. */
int ReadHoldingRegisters(modbus_t *client, uint16_t from, uint16_t count, uint16_t **values)
{
    return done(client ? modbus_read_registers(client, from, count, *values) : -1);
}

int LastClientError(modbus_t *client)
{
    return last_error;
}
