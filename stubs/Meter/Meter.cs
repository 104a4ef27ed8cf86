// Stand-in for the meter, a CP210x USB multimeter (VID 10C4, PID EA60), run with Mono from the
// program's working folder. Started, it is plugged in: it opens a pty, links it there as the port
// name, writes that port under Enum\USB\VID_10C4&PID_EA60\<instance>\Device Parameters and in
// SERIALCOMM of the registry folder (MONO_REGISTRY_PATH), and adds its device to usbdevices, the
// list of present USB devices that the WMI stand-in reads. Then it sends one real-time frame a
// line of the readings file, in turn at each interval, and prints in hex what the program sends
// it. Stopped (SIGINT or SIGTERM), it is unplugged: the SERIALCOMM value, the list entry and the
// pty go; the Enum key stays, as Windows keeps it.
//
// Usage: Meter.exe READINGS [PORT=COM3] [INTERVAL_MS=1000]
// A line of READINGS: the stalls byte and the hold flag, then nine readings after a '|' each:
//   value decimals sign unit othersign    (value a number, the other four bytes in hex)
// Empty lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

static class Meter
{
    const string DeviceList = "usbdevices";
    const string SerialComm = "HARDWARE\\DEVICEMAP\\SERIALCOMM";

    [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
    [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
    [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
    [DllImport("libc")] static extern IntPtr ptsname(int fd);
    [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
    [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
    [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int actions, byte[] termios);
    [DllImport("libc", SetLastError = true)] static extern int tcflush(int fd, int queue);
    [DllImport("libc", SetLastError = true)] static extern long read(int fd, byte[] buffer, ulong count);
    [DllImport("libc", SetLastError = true)] static extern long write(int fd, byte[] buffer, ulong count);

    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: Meter.exe READINGS [PORT=COM3] [INTERVAL_MS=1000]");
            return 2;
        }
        List<byte[]> frames = File.ReadAllLines(args[0]).Select(l => l.Trim())
            .Where(l => l != "" && !l.StartsWith("#")).Select(Frame).ToList();
        string port = args.Length > 1 ? args[1] : "COM3";
        int interval = args.Length > 2 ? int.Parse(args[2]) : 1000;
        string instance = new string(port.Where(char.IsDigit).ToArray()).PadLeft(4, '0');
        string device = "USB\\VID_10C4&PID_EA60\\" + instance;
        string serialValue = "\\Device\\Silabser" + instance;

        int master = posix_openpt(2 | 256); // O_RDWR | O_NOCTTY
        if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0) throw new IOException("no pty: errno " + Marshal.GetLastWin32Error());
        string slave = Marshal.PtrToStringAnsi(ptsname(master));
        // The slave stays open here in raw mode, so that bytes are passed as they are and the pty
        // lives while the program closes and opens its side.
        int slaveFd = Syscall.open(slave, OpenFlags.O_RDWR | OpenFlags.O_NOCTTY);
        byte[] termios = new byte[256];
        tcgetattr(slaveFd, termios);
        cfmakeraw(termios);
        tcsetattr(slaveFd, 0, termios);
        File.Delete(port);
        Syscall.symlink(slave, port);

        using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SYSTEM\\CurrentControlSet\\Enum\\" + device + "\\Device Parameters"))
            key.SetValue("PortName", port);
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
            key.SetValue(serialValue, port);
        EditDeviceList(list => list.Add(device));
        Console.WriteLine("plugged in: " + device + " on " + port + " (" + slave + "), " + frames.Count + " frames every " + interval + " ms");

        new Thread(() => PrintReceived(master)) { IsBackground = true }.Start();
        UnixSignal[] stop = { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) };
        for (int i = 0; !stop.Any(s => s.IsSet); i++)
        {
            // A real port loses what was sent while nobody had it open: so does this one.
            tcflush(slaveFd, 0); // TCIFLUSH
            byte[] frame = frames[i % frames.Count];
            write(master, frame, (ulong)frame.Length);
            UnixSignal.WaitAny(stop, interval);
        }

        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SerialComm, true))
            key.DeleteValue(serialValue, false);
        EditDeviceList(list => list.Remove(device));
        File.Delete(port);
        Syscall.close(slaveFd);
        Syscall.close(master);
        Console.WriteLine("unplugged: " + device);
        return 0;
    }

    static void EditDeviceList(Action<List<string>> edit)
    {
        List<string> list = File.Exists(DeviceList) ? File.ReadAllLines(DeviceList).ToList() : new List<string>();
        edit(list);
        File.WriteAllLines(DeviceList, list);
    }

    /// <summary>
    /// 0xD5, 0x01, the payload's length (two bytes, little-endian), then the payload: the header
    /// C3, stalls, 00, 09, 00, hold, 00, 00 and nine 8-byte readings.
    /// </summary>
    static byte[] Frame(string line)
    {
        string[] parts = line.Split('|');
        string[] head = parts[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        List<byte> payload = new List<byte> { 0xC3, Hex(head[0]), 0, (byte)(parts.Length - 1), 0, Hex(head[1]), 0, 0 };
        foreach (string reading in parts.Skip(1))
        {
            string[] f = reading.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            payload.AddRange(BitConverter.GetBytes(float.Parse(f[0], CultureInfo.InvariantCulture)));
            payload.AddRange(f.Skip(1).Select(Hex));
        }
        List<byte> frame = new List<byte> { 0xD5, 0x01 };
        frame.AddRange(BitConverter.GetBytes((ushort)payload.Count));
        frame.AddRange(payload);
        return frame.ToArray();
    }

    static byte Hex(string s)
    {
        return byte.Parse(s, NumberStyles.HexNumber);
    }

    static void PrintReceived(int master)
    {
        byte[] buffer = new byte[1024];
        long n;
        while ((n = read(master, buffer, (ulong)buffer.Length)) > 0)
            Console.WriteLine("received: " + BitConverter.ToString(buffer, 0, (int)n).Replace('-', ' '));
    }
}
