/*
 * Checks that WorkspaceViewModel.Refresh runs LoadData on a worker thread with isInitialLoad true
 * on the first call, then passes the DoWorkEventArgs result to Update through the completed args.
 * The event lets the test wait up to 10 s for Update, which may run on another thread.
 */
using System.ComponentModel;
using System.Threading;
using DALDAREL.Gui.WPF.ViewModels;
using Xunit;

namespace Gui.WPF.Tests
{
    public class WorkspaceViewModelTests
    {
        private class LoadingViewModel : WorkspaceViewModel
        {
            public readonly ManualResetEventSlim Updated = new ManualResetEventSlim();
            public int LoadThreadId;
            public bool IsInitialLoad;
            public object UpdatedWith;

            public override void LoadData(bool isInitialLoad, DoWorkEventArgs doWorkArgs)
            {
                LoadThreadId = Thread.CurrentThread.ManagedThreadId;
                IsInitialLoad = isInitialLoad;
                doWorkArgs.Result = "loaded";
            }

            public override void Update(RunWorkerCompletedEventArgs completedArgs)
            {
                UpdatedWith = completedArgs.Result;
                Updated.Set();
            }
        }

        [Fact]
        public void Refresh_LoadsDataInTheBackground_ThenUpdatesWithItsResult()
        {
            var viewModel = new LoadingViewModel();

            viewModel.Refresh();

            Assert.True(viewModel.Updated.Wait(10000));
            Assert.Equal("loaded", viewModel.UpdatedWith);
            Assert.True(viewModel.IsInitialLoad);
            // A different thread id shows that the load ran in the background.
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, viewModel.LoadThreadId);
        }
    }
}
