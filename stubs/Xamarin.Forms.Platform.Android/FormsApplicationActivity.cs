// Stand-in for Xamarin.Forms.Platform.Android's FormsApplicationActivity and its platform: it shows
// the application's MainPage with the modal pages pushed over it, sends Appearing / Disappearing as
// pages come onto the screen and leave it, shows DisplayAlert as an Android alert dialog, hands the
// back key to the page in front and tells the application when it starts, sleeps and resumes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Xamarin.Forms.Internals;
using HostDevice = Android.Host.Device;

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : Activity, INavigation
	{
		Application _application;
		readonly List<Page> _modals = new List<Page>();
		List<Page> _shown = new List<Page>();
		bool _stopped;

		/// <summary>The page in front: the last modal page, else the main page.</summary>
		internal Page Root => _modals.LastOrDefault() ?? _application?.MainPage;

		/// <summary>The pages on the screen: the page in front and the pages it shows (a navigation page's current page, a flyout page's flyout and detail).</summary>
		internal IReadOnlyList<Page> Shown => _shown;

		protected void LoadApplication(Application application)
		{
			Application.SetCurrentApplication(application);
			_application = application;
			application.NavigationProxy.Inner = this;
			application.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(Application.MainPage))
				{
					_modals.Clear();
					Show();
				}
			};
			application.DescendantAdded += (s, e) => Changed(e.Element);
			application.DescendantRemoved += (s, e) => Changed(e.Element);
			MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, Alert);
			Show();
		}

		void Changed(Element element)
		{
			if (element is Page)
				HostDevice.Current.Ui.Post(Show);
		}

		internal static IEnumerable<Page> Chain(Page page)
		{
			if (page == null)
				yield break;
			yield return page;
			var inner = page is FlyoutPage flyout ? new[] { flyout.Flyout, flyout.Detail } : page is IPageContainer<Page> container ? new[] { container.CurrentPage } : new Page[0];
			foreach (var shown in inner.SelectMany(Chain))
				yield return shown;
		}

		/// <summary>Pages that left the screen disappear, pages that came onto it get their renderers and appear.</summary>
		void Show()
		{
			var before = _shown;
			var now = _shown = Chain(Root).ToList();
			foreach (var page in before.Except(now).Reverse())
				page.SendDisappearing();
			foreach (var page in now.Except(before).Where(p => _shown.Contains(p)))
			{
				page.IsPlatformEnabled = true;
				foreach (var _ in Platform.Layout(page)) { }
				page.SendAppearing();
			}
		}

		void Alert(Page sender, AlertArguments arguments)
		{
			var builder = new AlertDialog.Builder(this).SetTitle(arguments.Title).SetMessage(arguments.Message);
			if (arguments.Accept != null)
				builder.SetPositiveButton(arguments.Accept, (s, e) => arguments.SetResult(true));
			var dialog = builder.SetNegativeButton(arguments.Cancel, (s, e) => arguments.SetResult(false)).Create();
			dialog.CancelEvent += (s, e) => arguments.SetResult(false);
			dialog.Show();
		}

		public override void OnBackPressed()
		{
			if (Root == null || !Root.SendBackButtonPressed())
				base.OnBackPressed();
		}

		protected override void OnStart()
		{
			base.OnStart();
			if (_stopped)
				_application?.SendResume();
			else
				_application?.SendStart();
			_stopped = false;
		}

		protected override void OnStop()
		{
			base.OnStop();
			_stopped = true;
			_application?.SendSleep();
		}

		// ---- Modal navigation of the application ------------------------------------------

		IReadOnlyList<Page> INavigation.ModalStack => _modals;

		IReadOnlyList<Page> INavigation.NavigationStack => new List<Page>();

		Task INavigation.PushModalAsync(Page modal) => ((INavigation)this).PushModalAsync(modal, true);

		Task INavigation.PushModalAsync(Page modal, bool animated)
		{
			_modals.Add(modal);
			Show();
			return Task.CompletedTask;
		}

		Task<Page> INavigation.PopModalAsync() => ((INavigation)this).PopModalAsync(true);

		Task<Page> INavigation.PopModalAsync(bool animated)
		{
			var modal = _modals.Last();
			_modals.Remove(modal);
			Show();
			return Task.FromResult(modal);
		}

		static Exception Global(string name) => new InvalidOperationException(name + " is not supported globally on Android, please use a NavigationPage.");

		void INavigation.InsertPageBefore(Page page, Page before) => throw Global("InsertPageBefore");

		Task<Page> INavigation.PopAsync() => throw Global("PopAsync");

		Task<Page> INavigation.PopAsync(bool animated) => throw Global("PopAsync");

		Task INavigation.PopToRootAsync() => throw Global("PopToRootAsync");

		Task INavigation.PopToRootAsync(bool animated) => throw Global("PopToRootAsync");

		Task INavigation.PushAsync(Page page) => throw Global("PushAsync");

		Task INavigation.PushAsync(Page page, bool animated) => throw Global("PushAsync");

		void INavigation.RemovePage(Page page) => throw Global("RemovePage");
	}
}
