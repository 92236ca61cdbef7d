// The host's side of a Xamarin.Forms activity: its screen is the Forms page tree (the main page, the
// modal pages over it, each visible element with its name, type, text and state), and the user's
// commands act on the Forms elements of the page in front, found by x:Name, AutomationId or text.
// Alerts are Android dialogs, so `dialog` and `back` work on them as on any dialog.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content.PM;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;

namespace AndroidHost
{
	partial class Interpreter
	{
		VisualElement _focused;

		static string Name(Element e) => e.AutomationId ?? e.StyleId;

		static string Text(Element e) => e is Button b ? b.Text : e is Label l ? l.Text : e is MenuItem m ? m.Text : e is InputView i ? i.Placeholder : e is TextCell c ? c.Text : null;

		/// <summary>The pages in front (the last modal page and the pages it shows; a closed flyout is not shown).</summary>
		static IEnumerable<Page> Front(FormsApplicationActivity forms) => forms.Shown.Where(p => !(p.Parent is FlyoutPage f && f.Flyout == p && !f.IsPresented));

		static IEnumerable<Element> Elements(FormsApplicationActivity forms) => Front(forms)
			.SelectMany(p => p is IPageContainer<Page> || p is FlyoutPage ? p.ToolbarItems : Platform.Layout(p).Select(e => e.Element).Concat(p.ToolbarItems));

		/// <summary>By x:Name or AutomationId, text or type name; "target[n]" is the n-th (from 0) of several that match alike.</summary>
		static Element FindForms(FormsApplicationActivity forms, string target)
		{
			var elements = Elements(forms).ToList();
			var nth = Regex.Match(target, @"^(.+)\[(\d+)\]$");
			var key = nth.Success ? nth.Groups[1].Value : target;
			var rules = new Func<Element, bool>[] { e => Name(e) == key, e => string.Equals(Name(e), key, StringComparison.OrdinalIgnoreCase),
				e => string.Equals(Text(e)?.Trim(), key, StringComparison.OrdinalIgnoreCase), e => e.GetType().Name == key };
			// Among elements with the same text a button comes first.
			return rules.Select(r => elements.Where(r).OrderBy(e => e is IButtonController ? 0 : 1).ToList()).FirstOrDefault(m => m.Count > 0)?.ElementAtOrDefault(nth.Success ? int.Parse(nth.Groups[2].Value) : 0)
				?? throw new HostError("no visible element " + target);
		}

		/// <summary>The Forms side of tap, type, item, check and menu; false for the commands the activity takes as any other.</summary>
		bool FormsCommand(FormsApplicationActivity forms, string command, string rest, out string note)
		{
			var args = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			note = null;
			switch (command)
			{
				case "tap":
					var touched = FindForms(forms, Unquote(rest));
					// As on a device, a tap outside the text field in use takes the focus from it first.
					if (_focused != null && _focused != touched)
						((IVisualElementController)_focused).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
					note = TapForms(touched);
					return true;
				case "type":
					var field = FindForms(forms, args[0]);
					var value = args.Length > 1 ? Unquote(args[1]) : "";
					// A date or time picker takes what the user picks in its dialog (2024-05-01, 14:00).
					if (field is DatePicker datePicker)
						datePicker.Date = DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : throw new HostError("not a date: " + value);
					else if (field is TimePicker timePicker)
						timePicker.Time = TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out var time) ? time : throw new HostError("not a time: " + value);
					else
					{
						var input = field as InputView ?? throw new HostError(args[0] + " is no text field");
						Focus(input);
						input.Text = value;
					}
					return true;
				case "item":
					var target = FindForms(forms, args[0]);
					if (target is ListView list && args[1] == "refresh")
					{
						if (list.IsPullToRefreshEnabled && list.IsEnabled)
							list.SendRefreshing();
						else
							note = "nothing happened";
					}
					else if (target is ListView scrolled && args[1] == "end")
					{
						// Scrolled to the end: the last row comes into view.
						var last = scrolled.TemplatedItems.LastOrDefault();
						if (last != null)
							scrolled.SendCellAppearing(last);
					}
					else if (target is ListView rows)
					{
						var cells = rows.TemplatedItems.ToList();
						var position = Number(args[1]);
						if (position < 0 || position >= cells.Count)
							throw new HostError("no row " + position);
						rows.NotifyRowTapped(position, cells[position]);
					}
					else if (target is Picker picker)
						picker.SelectedIndex = Number(args[1]);
					else
						throw new HostError(args[0] + " is no list or picker");
					return true;
				case "check":
					var toggle = FindForms(forms, args[0]);
					if (!(toggle is Switch || toggle is CheckBox))
						throw new HostError(args[0] + " is no switch");
					note = TapForms(toggle);
					return true;
				case "menu":
					note = MenuForms(forms, Unquote(rest));
					return true;
				default:
					return false;
			}
		}

		/// <summary>A finger on the element: the nearest button, switch, text field, toolbar item, list row or tap gesture up the tree takes it.</summary>
		string TapForms(Element element)
		{
			for (var e = element; e != null; e = e.Parent)
			{
				if (e is VisualElement visual && !visual.IsEnabled)
					return "disabled";
				switch (e)
				{
					case IButtonController button:
						button.SendClicked();
						return null;
					case Switch toggle:
						toggle.IsToggled = !toggle.IsToggled;
						return null;
					case CheckBox box:
						box.IsChecked = !box.IsChecked;
						return null;
					case InputView input:
						Focus(input);
						return null;
					case IMenuItemController item:
						item.Activate();
						return null;
					case Cell cell when cell.Parent is ListView list:
						list.NotifyRowTapped(list.TemplatedItems.IndexOf(cell), cell);
						return null;
					case View view when view.GestureRecognizers.OfType<TapGestureRecognizer>().Any():
						foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
							tap.SendTapped(view);
						return null;
				}
			}
			return "nothing happened";
		}

		void Focus(VisualElement element)
		{
			if (_focused != null && _focused != element)
				((IVisualElementController)_focused).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
			_focused = element;
			((IVisualElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
		}

		/// <summary>"up" goes back in a navigation page, else opens or closes the flyout; any other title is a toolbar item.</summary>
		static string MenuForms(FormsApplicationActivity forms, string title)
		{
			var front = Front(forms).ToList();
			if (title == "up")
			{
				var navigation = front.OfType<NavigationPage>().LastOrDefault(n => n.Navigation.NavigationStack.Count > 1);
				var flyout = front.OfType<FlyoutPage>().LastOrDefault();
				if (navigation != null)
					_ = navigation.PopAsync();
				else if (flyout != null)
					flyout.IsPresented = !flyout.IsPresented;
				return navigation == null && flyout == null ? "no up button" : null;
			}
			var item = front.SelectMany(p => p.ToolbarItems).FirstOrDefault(t => string.Equals(t.Text, title, StringComparison.OrdinalIgnoreCase))
				?? throw new HostError("no menu item " + title);
			((IMenuItemController)item).Activate();
			return null;
		}

		// ---- The screen --------------------------------------------------------------------

		void FormsScreen(StringBuilder sb, FormsApplicationActivity forms)
		{
			if (forms.RequestedOrientation != ScreenOrientation.Unspecified)
				sb.AppendLine("  orientation: " + forms.RequestedOrientation.ToString().ToLowerInvariant());
			var main = Xamarin.Forms.Application.Current?.MainPage;
			if (main != null)
				PrintPage(sb, main, 1);
			foreach (var modal in main?.Navigation.ModalStack ?? new List<Page>())
			{
				sb.AppendLine("  modal:");
				PrintPage(sb, modal, 2);
			}
			var front = Front(forms).ToList();
			var menu = front.SelectMany(p => p.ToolbarItems).Select(t => t.Text).ToList();
			if (front.Any(p => p is FlyoutPage || p is NavigationPage n && n.Navigation.NavigationStack.Count > 1))
				menu.Insert(0, "up");
			if (menu.Count > 0)
				sb.AppendLine("menu: " + string.Join(" | ", menu));
		}

		void PrintPage(StringBuilder sb, Page page, int depth)
		{
			sb.AppendLine(new string(' ', depth * 2) + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : " " + AView.Quote(page.Title)));
			if (page is FlyoutPage flyout)
			{
				if (flyout.IsPresented)
					PrintPage(sb, flyout.Flyout, depth + 1);
				PrintPage(sb, flyout.Detail, depth + 1);
			}
			else if (page is IPageContainer<Page> container)
				PrintPage(sb, container.CurrentPage, depth + 1);
			else
			{
				// Layouts without a name are left out; their children take their place.
				var level = new List<int> { depth };
				foreach (var (e, d) in Platform.Layout(page).Skip(1))
				{
					level.RemoveRange(d, level.Count - d);
					var shown = !(e is Layout) || Name(e) != null;
					level.Add(level[d - 1] + (shown ? 1 : 0));
					if (shown)
						sb.AppendLine(new string(' ', level[d] * 2) + Describe(e));
				}
			}
		}

		static string Describe(Element e)
		{
			var line = new StringBuilder(e.GetType().Name);
			if (Name(e) != null)
				line.Append(" #").Append(Name(e));
			if (e is Cell && e.Parent is ListView rows)
				line.Append(" (row ").Append(rows.TemplatedItems.IndexOf((Cell)e)).Append(')');
			var state = e switch
			{
				Entry entry when entry.IsPassword && !string.IsNullOrEmpty(entry.Text) => AView.Quote(new string('•', entry.Text.Length)),
				InputView input => string.IsNullOrEmpty(input.Text) ? "hint=" + AView.Quote(input.Placeholder) : AView.Quote(input.Text),
				Label label => AView.Quote(label.Text ?? label.FormattedText?.ToString()),
				Button button => AView.Quote(button.Text),
				TextCell cell => AView.Quote(cell.Text),
				Switch toggle => toggle.IsToggled ? "[on]" : "[off]",
				CheckBox box => box.IsChecked ? "[on]" : "[off]",
				Image image => image.Source is FileImageSource file ? "src=" + file.File : image.Source is StreamImageSource stream ? "src=" + (Resource(stream.Stream) ?? "(stream)") : null,
				ActivityIndicator indicator => indicator.IsRunning ? "(running)" : null,
				Picker picker => picker.SelectedIndex >= 0 ? AView.Quote(picker.Items[picker.SelectedIndex]) : "hint=" + AView.Quote(picker.Title),
				DatePicker date => AView.Quote(date.Date.ToString(date.Format)),
				TimePicker time => AView.Quote(DateTime.Today.Add(time.Time).ToString(time.Format)),
				WebView web => web.Source is UrlWebViewSource url ? "url=" + url.Url
					: web.Source is HtmlWebViewSource html ? AView.Quote(Regex.Replace(Regex.Replace(html.Html ?? "", "<[^>]*>", " "), @"\s+", " ").Trim()) : null,
				ListView list => list.IsRefreshing ? "(refreshing)" : null,
				ChartAxis axis => string.Join(" ", new[] { axis.Title?.Text == null ? null : AView.Quote(axis.Title.Text), axis.LabelStyle.LabelFormat == null ? null : "format=" + axis.LabelStyle.LabelFormat }.Where(p => p != null)),
				ChartSeries series => Points(series),
				_ => null
			};
			if (!string.IsNullOrEmpty(state))
				line.Append(' ').Append(state);
			if (e is VisualElement visual && !visual.IsEnabled)
				line.Append(" (disabled)");
			return line.ToString();
		}

		/// <summary>The embedded resource an image stream is read from (the name its loader holds), if any.</summary>
		static string Resource(Delegate loader) => loader?.Target?.GetType().GetFields()
			.Select(f => f.GetValue(loader.Target)).Select(v => v as string ?? Resource(v as Delegate)).FirstOrDefault(n => n != null);

		/// <summary>What a chart line would draw: its label, its point count and the first and last point.</summary>
		static string Points(ChartSeries series)
		{
			var items = series.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
			string Point(object item) => "(" + item.GetType().GetProperty(series.XBindingPath)?.GetValue(item) + ", " + item.GetType().GetProperty(series.YBindingPath)?.GetValue(item) + ")";
			return (series.Label == null ? "" : AView.Quote(series.Label) + " ") + items.Count + " points" + (items.Count == 0 ? "" : " " + Point(items[0]) + " … " + Point(items[items.Count - 1]));
		}
	}
}
