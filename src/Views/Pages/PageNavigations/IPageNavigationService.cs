/*
 * Navigation contract: go to a page, go back by name, report the previous page type.
 */
using System;
using System.Windows.Controls;

namespace WlanWizard.App.Views.Pages.PageNavigations
{
    public interface IPageNavigationService
    {
        void NavigateTo(Page page);

        void GoBack(string pageName);

        Type GetBeforePageClassType();
    }
}
