/* Stand-in for the plant's PLC: a Modbus TCP server over libmodbus that serves holding registers
   whose values are given on its command line as address=value; every other register is 0.
   Usage: plc [address=value ...] */
#include <stdio.h>
#include <unistd.h>
#include <sys/select.h>
#include <sys/socket.h>
#include <modbus.h>

int main(int argc, char **argv)
{
    modbus_mapping_t *map = modbus_mapping_new(0, 0, 256, 0);
    for (int i = 1; i < argc; i++) {
        unsigned address, value;
        if (sscanf(argv[i], "%u=%u", &address, &value) != 2 || address >= 256) {
            fprintf(stderr, "bad register %s (address=value, address below 256)\n", argv[i]);
            return 2;
        }
        map->tab_registers[address] = value;
    }
    modbus_t *server = modbus_new_tcp("127.0.0.1", 502);
    int listener = modbus_tcp_listen(server, 8);
    if (listener < 0) { perror("listen"); return 1; }
    /* Serves every client at once, as a PLC does: one that went away without closing holds nothing. */
    fd_set clients;
    FD_ZERO(&clients);
    FD_SET(listener, &clients);
    int top = listener;
    for (;;) {
        fd_set ready = clients;
        if (select(top + 1, &ready, NULL, NULL, NULL) < 0) { perror("select"); return 1; }
        for (int fd = 0; fd <= top; fd++) {
            if (!FD_ISSET(fd, &ready)) continue;
            if (fd == listener) {
                int client = accept(listener, NULL, NULL);
                if (client >= 0) FD_SET(client, &clients);
                if (client > top) top = client;
                continue;
            }
            uint8_t query[MODBUS_TCP_MAX_ADU_LENGTH];
            modbus_set_socket(server, fd);
            int length = modbus_receive(server, query);
            if (length > 0) modbus_reply(server, query, length, map);
            if (length < 0) { close(fd); FD_CLR(fd, &clients); }
        }
    }
}
