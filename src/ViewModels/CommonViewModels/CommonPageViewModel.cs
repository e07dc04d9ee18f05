/*
 * Base class for page view models. It wires the Back and Next commands to overridable handlers and
 * sends Back to the main window's navigation service. Subclasses override NextPage to move
 * forward.
 */
using Reactive.Bindings;
using System;
using WlanWizard.App.Models;
using WlanWizard.App.Services;
using WlanWizard.App.Views;
using static WlanWizard.App.ViewModels.MessageDialogViewModel;
using static WlanWizard.App.Views.HelpAPInfoDialog;
using WlanWizard.App.Views.Pages;
using WlanWizard.App.Views.Pages.PageNavigations;
using WlanWizard.App.Properties;
using WlanWizard.Lib.Common.Data.Pjl;
using WlanWizard.App.ViewModels.Converter;
using System.Windows.Threading;
using System.Windows;
using System.Runtime.InteropServices;

namespace WlanWizard.App.ViewModels.CommonViewModels
{
    /// <summary>
    /// 基本画面ＶＭ
    /// 
    /// 機能：・画面の遷移
    /// 
    /// ページのViewModel は本VMを継承する
    /// </summary>
    public class CommonPageViewModel : CommonViewModel
    {

        public ReactiveCommand BackCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// The setter is public, so replacing the command drops the subscription made in the
        /// constructor.
        /// </summary>
        public ReactiveCommand NextCommand { get; set; } = new ReactiveCommand();

        /// <summary>
        /// 画面上部に表示するタイトル
        /// </summary>
        public string Title { get; set; }

        public bool HasHelp { get; set; }

        public CommonPageViewModel()
        {
            BackCommand.Subscribe(_ => BackPage()); // 「バック」ボタン押下時のコマンド
            // The flag is read only here, so a view model keeps the Next handler chosen at
            // construction even if ApplicationSettings.IsShowDialog changes later.
            if (ApplicationSettings.IsShowDialog)
            {
                NextCommand.Subscribe(_ => NextPageForShowDialog()); // 「次へ」ボタン押下時のコマンド
            }
            else
            {
                NextCommand.Subscribe(_ => NextPage()); // 「次へ」ボタン押下時のコマンド
            }
        }

        /// <summary>
        /// 「バック」ボタン押下処理
        /// </summary>
        public virtual void BackPage()
        {
            GoBackPage();
        }

        /// <summary>
        /// 「次へ」ボタン押下処理
        /// </summary>
        public virtual void NextPage()
        {
        }

        /// <summary>
        /// 「次へ」ボタン押下処理(ダイアログの共通処理)
        /// </summary>
        public virtual void NextPageForShowDialog()
        {
            // By default dialog mode behaves exactly like NextPage; subclasses can override the
            // two separately.
            NextPage();
        }

        #region 画面遷移メソッド

        /// <summary>
        /// Backボタン押下時メソッド
        /// </summary>
        public void GoBackPage(string pageName = null)
        {
            // A null pageName is passed to the navigation service unchanged.
            MainWindow.NavigationService.GoBack(pageName);
        }

        #endregion 画面遷移メソッド

    }
}
