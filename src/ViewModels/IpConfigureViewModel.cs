/*
 * Dialog model for editing the TCP/IP settings of a SubmitData. The constructor copies the method
 * and the three addresses out of it. OK marks the edit as accepted and closes, while Cancel only
 * closes. GetData is read afterwards to get the result.
 */
using Livet;
using System.Net;
using Reactive.Bindings;
using WlanWizard.Lib.Common.Data.Pjl;
using WlanWizard.Lib.Common.Data.Wlan;
using System;

namespace WlanWizard.App.ViewModels
{
    public class IpConfigureViewModel : ViewModel
    {
        public ReactiveProperty<bool> IsStatic { get; } = new ReactiveProperty<bool>(false);

        public ReactiveProperty<IPAddress> IpAddress { get; } = new ReactiveProperty<IPAddress>();

        public ReactiveProperty<IPAddress> Subnet { get; } = new ReactiveProperty<IPAddress>();

        public ReactiveProperty<IPAddress> Gateway { get; } = new ReactiveProperty<IPAddress>();

        private SubmitData _submitData;

        public ReactiveCommand OkCommand { get; } = new ReactiveCommand();

        public ReactiveCommand CancelCommand { get; } = new ReactiveCommand();

        private bool _isAccept;

        public IpConfigureViewModel(SubmitData submitData, Action close)
        {
            _submitData = submitData;
            IsStatic.Value = submitData.TcpIpMethod == ObjaccValue.TcpIpMethod.Static;
            IpAddress.Value = IPAddress.TryParse(submitData.TcpIpAddress, out var ip) ? ip : IPAddress.Any;
            Subnet.Value = IPAddress.TryParse(submitData.TcpIpSubnetMask, out var subnet) ? subnet : IPAddress.Any;
            Gateway.Value = IPAddress.TryParse(submitData.TcpIpGateway, out var gateway) ? gateway : IPAddress.Any;
            OkCommand.Subscribe(_ =>
            {
                _isAccept = true;
                close();
            });
            // Cancel leaves _isAccept false, so GetData returns the data unchanged.
            CancelCommand.Subscribe(close);
        }

        /// <summary>
        /// Only when OK was pressed, this writes the edited values back into the same SubmitData
        /// object that was passed in. Addresses are stored in their ToString form even when the
        /// method is Dhcp.
        /// </summary>
        public SubmitData GetData()
        {
            if (_isAccept)
            {
                _submitData.TcpIpMethod = IsStatic.Value ? ObjaccValue.TcpIpMethod.Static : ObjaccValue.TcpIpMethod.Dhcp;
                _submitData.TcpIpAddress = IpAddress.Value.ToString();
                _submitData.TcpIpSubnetMask = Subnet.Value.ToString();
                _submitData.TcpIpGateway = Gateway.Value.ToString();
            }
            return _submitData;
        }
    }
}
