// Stand-in for the hosts that the program talks to and these machines lack: the machines on USB
// and the PC's wireless adapter. Every answer is decided from what hosts.xml holds; the file is read again
// on each call, so editing it while the program runs stands for the hosts changing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using WlanWizard.Lib.Common;
using WlanWizard.Lib.Common.Api;
using WlanWizard.Lib.Common.Data.Certificate;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;
using WlanWizard.Lib.Scenario.Exception;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;

namespace WlanWizard.Stubs
{
    public class XmlHosts : IUsbDeviceHost, IWlanAdapterHost
    {
        private readonly Func<XElement> _root;

        public XmlHosts(XElement root)
        {
            _root = () => root;
        }

        public XmlHosts(string path)
        {
            _root = () => XElement.Load(path);
        }

        private XElement Pc => _root().Element("Pc");

        private IEnumerable<XElement> Machines => _root().Elements("Machine");

        public List<DeviceData> ListDevices()
        {
            return Machines.Where(x => (bool?)x.Attribute("usb") ?? true).Select(ToDeviceData).ToList();
        }

        public (List<ApInfo> Networks, DeviceData Device) ScanNetworks(DeviceData device)
        {
            var machine = FindUsbMachine(device);
            return (machine.Elements("Network").Select(x => new ApInfo
            {
                WlanName = (string)x.Attribute("ssid"),
                WLanPowerLevel = (int?)x.Attribute("power") ?? 0,
                WLanAuthModeDetail = (int)ParseEnum<WlanAuthMode>(x, "auth"),
                WLanEncryptModeDetail = (int)ParseEnum<WlanEncryptMode>(x, "encrypt")
            }).ToList(), ToDeviceData(machine));
        }

        public WlanReportCode Submit(DeviceData device, SubmitData submitData)
        {
            var network = FindUsbMachine(device).Elements("Network").FirstOrDefault(x => (string)x.Attribute("ssid") == submitData.WlanName);
            if (network == null) return WlanReportCode.R02SsidNotFoundError;
            if (ParseEnum<WlanAuthMode>(network, "auth") != submitData.WLanAuthMode || ParseEnum<WlanEncryptMode>(network, "encrypt") != submitData.WLanEncryptMode)
            {
                return WlanReportCode.R04DetailedSecurityError;
            }
            var isKeyRight = WlanSettingUtil.IsEnterprise((int)submitData.WLanAuthMode)
                ? (string)network.Attribute("user") == submitData.WLanEapUserId && (string)network.Attribute("password") == submitData.WLanEapPassword
                : ((string)network.Attribute("key") ?? string.Empty) == (submitData.WlanNetworkKey ?? string.Empty);
            if (!isKeyRight) return WlanReportCode.R03NetworkKeyEapPasswordError;
            if (submitData.TcpIpMethod == TcpIpMethod.Static && !IsUsableAddress(submitData.TcpIpAddress))
            {
                return WlanReportCode.R05IpAddressSettingError;
            }
            return WlanReportCode.R00WlanSettingCompletion;
        }

        public bool IsPresent()
        {
            return Pc != null;
        }

        public PcWlanSettings GetCurrentNetwork()
        {
            return Pc?.Attribute("ssid") == null ? null : new PcWlanSettings
            {
                Ssid = (string)Pc.Attribute("ssid"),
                Key = (string)Pc.Attribute("key"),
                Is5GHz = (bool?)Pc.Attribute("is5GHz") ?? false
            };
        }

        public string FindMachineInSetupMode()
        {
            return (string)Machines.FirstOrDefault(x => (bool?)x.Attribute("setupMode") ?? false)?.Attribute("serial");
        }

        public bool SendSettings(string machine, PcWlanSettings pcWlanSettings)
        {
            // 機器の範囲内にそのネットワークがあり、キーが合えば接続できる
            return Machines.Where(x => (string)x.Attribute("serial") == machine)
                .SelectMany(x => x.Elements("Network"))
                .Any(x => (string)x.Attribute("ssid") == pcWlanSettings?.Ssid && ((string)x.Attribute("key") ?? string.Empty) == (pcWlanSettings.Key ?? string.Empty));
        }

        private XElement FindUsbMachine(DeviceData device)
        {
            var machine = Machines.FirstOrDefault(x => device != null && ((bool?)x.Attribute("usb") ?? true) && (string)x.Attribute("serial") == device.Serial)
                          ?? throw new UsbDeviceNotFoundException();
            return ((bool?)machine.Attribute("wirelessModule") ?? true) ? machine : throw new WlanModuleNotFoundException();
        }

        private static DeviceData ToDeviceData(XElement machine)
        {
            return new DeviceData
            {
                AuthSupportInfo = new AuthSupportInfo((string)machine.Attribute("eap") ?? string.Empty),
                MacAddress = (string)machine.Attribute("mac"),
                Serial = (string)machine.Attribute("serial"),
                VendorId = (string)machine.Attribute("vendorId"),
                ProductId = (string)machine.Attribute("productId"),
                ModelName = (string)machine.Attribute("model"),
                CaCertNum = (int?)machine.Attribute("caCerts") ?? 0,
                CertInfos = machine.Elements("Cert").Select(x => new CertInfo { CertIndex = (int)x.Attribute("index"), CertName = (string)x.Attribute("name") }).ToList()
            };
        }

        private static T ParseEnum<T>(XElement element, string name) where T : struct
        {
            return (T)Enum.Parse(typeof(T), (string)element.Attribute(name) ?? "0");
        }

        // 使えるIPv4のホストアドレス (0.x, 127.x, マルチキャスト以上は不可)
        private static bool IsUsableAddress(string address)
        {
            if (!IPAddress.TryParse(address ?? string.Empty, out var ip) || ip.GetAddressBytes().Length != 4) return false;
            var first = ip.GetAddressBytes()[0];
            return first != 0 && first != 127 && first < 224;
        }
    }
}
