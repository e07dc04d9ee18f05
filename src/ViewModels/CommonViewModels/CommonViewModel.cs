/*
 * Gives view models access to the main window's static navigation service. NavigatePage binds the
 * view model to the page before navigating. The getters fetch a view model by name, or the current
 * one.
 */
using Livet;
using System.Windows;
using WlanWizard.App.Models;
using WlanWizard.App.Properties;
using WlanWizard.App.Services;
using WlanWizard.App.Views;
using WlanWizard.App.Views.Pages;
using WlanWizard.App.Views.Pages.PageNavigations;

namespace WlanWizard.App.ViewModels.CommonViewModels
{
    public class CommonViewModel : ViewModel
    {
        public void NavigatePage(System.Windows.Controls.Page page, CommonViewModel viewModel)
        {
            page.DataContext = viewModel;

            MainWindow.NavigationService.NavigateTo(page);
        }

        // 指定ビューモデルを取得
        public CommonViewModel GetViewModel(string name)
        {
            return MainWindow.NavigationService.GetVm(name);
        }

        // 現在のビューモデルを取得
        public CommonViewModel GetCurrentViewModel()
        {
            return MainWindow.NavigationService.GetCurrentVm();
        }
    }
}
