#!/usr/bin/env python3
# Stands in for the radio on the code loader's serial line (005 CodeLoaderDll, 006 CodeLoaderUI).
# It holds the master side of a pseudo-terminal pair, links LINK to the slave side (the loader
# opens LINK as its serial port; Mono 6.8 needs stubs/PtyShim to open a pty) and answers the
# loader's dialogue, each text line ending in CR:
#   STATUS?                     -> STATUS=READY;DEVICE=<id>
#   VER? <mode>                 -> VER <mode>=<version, or NONE>
#   LOAD <mode> <size> <crc> <ver>
#                               -> CommandResponse='ACK' (NAK for a size of 0), then <size> raw bytes
#                                  follow in blocks of 1024, each answered with CommandResponse='ACK',
#                                  the last with "Download completed" when the CRC-32 (zlib) of all
#                                  bytes equals <crc> (hex), else CommandResponse='NAK'; after
#                                  --upgrade-secs it sends UPGRADE=DONE and reports <ver> for <mode>.
# With --mute it reads and never answers (a radio that is off). --store DIR keeps each loaded image
# as DIR/<mode>.bin. Runs until killed; prints "ready <slave>" once the link is in place.
import argparse
import os
import pty
import sys
import threading
import time
import tty
import zlib

BLOCK = 1024
ACK = b"CommandResponse='ACK'\r"
NAK = b"CommandResponse='NAK'\r"


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("link")
    ap.add_argument("--device", default="100")
    ap.add_argument("--ver", action="append", default=[], help="MODE=VERSION")
    ap.add_argument("--store")
    ap.add_argument("--mute", action="store_true")
    ap.add_argument("--upgrade-secs", type=float, default=1.0)
    a = ap.parse_args()

    versions = dict(v.split("=", 1) for v in a.ver)
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(a.link):
        os.remove(a.link)
    os.symlink(os.ttyname(slave), a.link)
    print("ready " + os.ttyname(slave), flush=True)

    lock = threading.Lock()

    def send(data):
        with lock:
            os.write(master, data)

    def upgrade(mode, ver):
        time.sleep(a.upgrade_secs)
        versions[mode] = ver
        send(b"UPGRADE=DONE\r")

    line = b""
    load = None  # [mode, size, crc, ver, received bytes, bytes since last ack]
    while True:
        try:
            data = os.read(master, 65536)
        except OSError:
            time.sleep(0.05)
            continue
        if a.mute:
            continue
        while data:
            if load is not None:
                take = data[:load[1] - len(load[4])]
                data = data[len(take):]
                load[4] += take
                load[5] += len(take)
                if len(load[4]) == load[1]:
                    mode, size, crc, ver, image = load[:5]
                    load = None
                    if zlib.crc32(image) & 0xFFFFFFFF == crc:
                        if a.store:
                            with open(os.path.join(a.store, mode + ".bin"), "wb") as f:
                                f.write(image)
                        send(b"Download completed\r")
                        threading.Thread(target=upgrade, args=(mode, ver), daemon=True).start()
                    else:
                        send(NAK)
                elif load[5] >= BLOCK:
                    load[5] -= BLOCK
                    send(ACK)
                continue
            cr = data.find(b"\r")
            if cr < 0:
                line += data
                break
            line, data = line + data[:cr], data[cr + 1:]
            words = line.decode("ascii", "replace").split()
            line = b""
            if words == ["STATUS?"]:
                send(("STATUS=READY;DEVICE=%s\r" % a.device).encode())
            elif len(words) == 2 and words[0] == "VER?":
                send(("VER %s=%s\r" % (words[1], versions.get(words[1], "NONE"))).encode())
            elif len(words) == 5 and words[0] == "LOAD":
                size = int(words[2])
                if size <= 0:
                    send(NAK)
                else:
                    load = [words[1], size, int(words[3], 16), words[4], b"", 0]
                    send(ACK)
            elif words:
                send(NAK)


if __name__ == "__main__":
    sys.exit(main())
