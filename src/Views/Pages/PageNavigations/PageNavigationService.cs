/*
 * Shows pages in a WPF Frame and keeps its own list of every page shown. Going back therefore
 * reuses the same Page objects, along with their DataContext view models and state. NavigateTo
 * appends to the list, GoBack cuts the list back to its target, and the other methods only read
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Navigation;
using WlanWizard.App.ViewModels.CommonViewModels;

namespace WlanWizard.App.Views.Pages.PageNavigations
{
    /// <summary>
    /// 表示したページを保持し、Frame に表示する
    /// </summary>
    public class PageNavigationService : IPageNavigationService
    {
        private readonly Frame _frame;

        private readonly List<Page> _pages = new List<Page>();

        public PageNavigationService(Frame frame)
        {
            _frame = frame;
            // Frame 自身の履歴 (Backspace・Alt+← など) では遷移させない
            _frame.Navigating += (sender, e) => e.Cancel = e.NavigationMode != NavigationMode.New;
        }

        public void NavigateTo(Page page)
        {
            _pages.Add(page);
            _frame.Navigate(page);
        }

        /// <summary>
        /// pageName が空なら一つ前の (待機画面でない) ページ、指定があればそのクラス名の最後のページへ戻る
        /// </summary>
        public void GoBack(string pageName)
        {
            // With an empty name, the search runs backwards from the second-to-last page and skips
            // waiting screens; with fewer than two pages the index is -1 and nothing happens. A
            // given name must equal the exact class name, and the newest match wins.
            var index = string.IsNullOrEmpty(pageName)
                ? (_pages.Count < 2 ? -1 : _pages.FindLastIndex(_pages.Count - 2, x => !(x is WaitingScreenPage)))
                : _pages.FindLastIndex(x => x.GetType().Name == pageName);
            if (index < 0) return;
            // Example: with five pages and index 2, the two pages after the target are removed, so
            // the target becomes the last page.
            _pages.RemoveRange(index + 1, _pages.Count - index - 1);
            _frame.Navigate(_pages[index]);
        }

        public Type GetBeforePageClassType()
        {
            return _pages.Count < 2 ? null : _pages[_pages.Count - 2].GetType();
        }

        public CommonViewModel GetVm(string name)
        {
            // Only pages whose DataContext is a CommonViewModel count; the newest one with that
            // exact class name is returned, or null if there is none.
            return _pages.Select(x => x.DataContext).OfType<CommonViewModel>().LastOrDefault(x => x.GetType().Name == name);
        }

        public CommonViewModel GetCurrentVm()
        {
            return _pages.LastOrDefault()?.DataContext as CommonViewModel;
        }
    }
}
