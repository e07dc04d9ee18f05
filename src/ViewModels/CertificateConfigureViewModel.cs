/*
 * Builds the certificate step of the WLAN wizard from the submitted settings and the device data.
 * It writes the user's choices back into the same SubmitData object for the user authentication
 * step. The constructor fills the client certificate list only for EAP-TLS. It offers CA
 * verification choices only when the device holds a CA certificate. A subscription on the
 * verification choice keeps the server ID only while CA-plus-server-ID verification is selected.
 * NextPage passes the result of GetData to the next view model, so GetData runs before navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Reactive.Bindings;

using WlanWizard.Lib.Common.Data.Certificate;
using static WlanWizard.Lib.Common.Data.Pjl.ObjaccValue;
using WlanWizard.Lib.Common.Data.Device;
using WlanWizard.Lib.Common.Data.Wlan;

using WlanWizard.App.ViewModels.CommonViewModels;

namespace WlanWizard.App.ViewModels
{    
    public class CertificateConfigureViewModel : CommonPageViewModel
    {
        /// <summary>
        /// Passed unchanged to the next page's view model; the parameterless constructor leaves
        /// this and _submitData null.
        /// </summary>
        private readonly DeviceData _deviceData;
        private readonly SubmitData _submitData;
        
        public ReactiveProperty<string> Ssid { get; } = new ReactiveProperty<string>();
        
        public ReactiveProperty<string> ServerId { get; } = new ReactiveProperty<string>();
        
        public ReactiveProperty<CertInfo> SelectedCertInfo { get; } = new ReactiveProperty<CertInfo>();
        
        public ReactiveProperty<WLanServerCertVerification> SelectedServerCertificate { get; } = new ReactiveProperty<WLanServerCertVerification>();

        public ReactiveCollection<CertInfo> CertInfoCollection { get; } = new ReactiveCollection<CertInfo>();

        public ReactiveCollection<ModeWithLang<WLanServerCertVerification>> ServerCertificateList { get; } = 
            new ReactiveCollection<ModeWithLang<WLanServerCertVerification>>();

        public ReactiveProperty<bool> IsEapTls { get; } = new ReactiveProperty<bool>();

        /// <summary>
        /// Display text for each verification choice; the constructor filters these entries into
        /// ServerCertificateList.
        /// </summary>
        private readonly Dictionary<WLanServerCertVerification, string> _serverCertVerificationDic = new Dictionary<WLanServerCertVerification, string>
        {
            { WLanServerCertVerification.NoVerification, WlanWizard.App.Properties.Resources.CertificateConfiguration_ComboBoxItem_NoVerification},
            { WLanServerCertVerification.CACert, WlanWizard.App.Properties.Resources.CertificateConfiguration_ComboBoxItem_CACert},
            { WLanServerCertVerification.CACert_ServerId, WlanWizard.App.Properties.Resources.CertificateConfiguration_ComboBoxItem_CACert_ServerID}
        };

        public CertificateConfigureViewModel(SubmitData submitData, DeviceData dev)
        {
            _deviceData = dev;
            _submitData = submitData;

            Ssid.Value = submitData.WlanName;
            ServerId.Value = submitData.WLanAuthServerId ?? string.Empty;
            IsEapTls.Value = submitData.WLanAuthMode == WlanAuthMode.EapTls;

            // Client certificates are listed only for EAP-TLS; the first one is preselected, or
            // null if the device reports none.
            if (IsEapTls.Value)
            {
                dev.CertInfos.ForEach(x => CertInfoCollection.Add(x));
                SelectedCertInfo.Value = CertInfoCollection.FirstOrDefault();
            }

            // CA set no verification only
            _serverCertVerificationDic
                .Where(x => dev.CaCertNum >= 1 || x.Key == WLanServerCertVerification.NoVerification)
                .ToList()
                .ForEach(t => ServerCertificateList.Add(new ModeWithLang<WLanServerCertVerification>(t.Key, t.Value)));
            
            // Assigned before the subscription below, so the first value that subscription sees is
            // the submitted one.
            SelectedServerCertificate.Value = submitData.WLanServerCertVerification;

            // ReactiveProperty pushes its current value on Subscribe, so this runs immediately. A
            // submitted server ID survives only if the submitted choice is CACert_ServerId;
            // CACert, for example, clears it to empty. Any later change away from that choice
            // clears it again.
            SelectedServerCertificate.Subscribe(x =>
            {
                ServerId.Value = x == WLanServerCertVerification.CACert_ServerId ? ServerId.Value : string.Empty;
            });
        }

        /// <summary>
        /// Fills the page with a sample SSID, two fixed test certificates and all three
        /// verification choices, with no device or submit data; the previous page's
        /// NextPageForShowDialog creates it this way.
        /// </summary>
        public CertificateConfigureViewModel()
        {
            Ssid.Value = Models.ApplicationSettings.SampleApInfos[0].WlanName;
            ServerId.Value = string.Empty;
            IsEapTls.Value = true;

            CertInfoCollection.Add(new CertInfo{CertIndex = 1, CertName = "test1"});
            CertInfoCollection.Add(new CertInfo{CertIndex = 2, CertName = "test2"});
            SelectedCertInfo.Value = CertInfoCollection.FirstOrDefault();

            _serverCertVerificationDic.ToList().ForEach(t => ServerCertificateList.Add(new ModeWithLang<WLanServerCertVerification>(t.Key, t.Value)));
        }

        public override void NextPage()
        {
            NavigatePage(
                new Views.Pages.UserAuthenticationPage(), 
                new UserAuthenticationViewModel(GetData(), _deviceData)
                {
                    Title = WlanWizard.App.Properties.Resources.UserAuthentication_Title
                });
        }

        /// <summary>
        /// Navigates with a parameterless UserAuthenticationViewModel, so nothing chosen on this
        /// page is carried forward.
        /// </summary>
        public override void NextPageForShowDialog()
        {
            NavigatePage(
                new Views.Pages.UserAuthenticationPage(), 
                new UserAuthenticationViewModel()
                {
                    Title = WlanWizard.App.Properties.Resources.UserAuthentication_Title
                });
        }
        
        /// <summary>
        /// Writes the page state into the shared SubmitData and returns that same instance. The
        /// client certificate index is null unless the mode is EAP-TLS, and also null when no
        /// certificate is selected.
        /// </summary>
        private SubmitData GetData()
        {
            _submitData.WLanAuthServerId = ServerId.Value;
            _submitData.WLanServerCertVerification = SelectedServerCertificate.Value;
            _submitData.WLanAuthClientCertIndex = _submitData.WLanAuthMode != WlanAuthMode.EapTls ? null : SelectedCertInfo.Value?.CertIndex;

            return _submitData;
        }
    }
}
