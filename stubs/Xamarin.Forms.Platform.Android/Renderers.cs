// Stand-in for the renderers of Xamarin.Forms.Platform.Android: an element shown on the screen gets
// the renderer the app exports for its type ([assembly: ExportRenderer]); the renderer makes a
// stand-in Android control, hears OnElementChanged once and OnElementPropertyChanged on every
// change of the element, and a page's renderer hears its window turn visible or gone as the page
// appears and disappears.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using AButton = Android.Widget.Button;
using AColor = Android.Graphics.Color;
using AListView = Android.Widget.ListView;
using AView = Android.Views.View;

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public interface IVisualElementRenderer
	{
		VisualElement Element { get; }

		void SetElement(VisualElement element);
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer() : base(Forms.Context) { }

		public TElement Element { get; private set; }

		VisualElement IVisualElementRenderer.Element => Element;

		public void SetElement(VisualElement element)
		{
			var old = Element;
			if (old != null)
				old.PropertyChanged -= OnElementPropertyChanged;
			Element = (TElement)element;
			Element.PropertyChanged += OnElementPropertyChanged;
			if (Element is Page page)
			{
				page.Appearing += (s, e) => OnWindowVisibilityChanged(ViewStates.Visible);
				page.Disappearing += (s, e) => OnWindowVisibilityChanged(ViewStates.Gone);
			}
			OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		public TNativeView Control { get; private set; }

		protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			if (e.NewElement != null && Control == null)
				SetNativeControl((TNativeView)Activator.CreateInstance(typeof(TNativeView), Context));
			base.OnElementChanged(e);
		}

		protected void SetNativeControl(TNativeView control)
		{
			Control = control;
			AddView(control);
		}
	}

	public class ButtonRenderer : ViewRenderer<Button, AButton> { }

	public class LabelRenderer : ViewRenderer<Label, TextView> { }

	public class EntryRenderer : ViewRenderer<Entry, EditText> { }

	/// <summary>Focusing the picker (a tap, or Focus() from code) opens the list of its items; choosing one selects it.</summary>
	public class PickerRenderer : ViewRenderer<Picker, EditText>
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				e.NewElement.FocusChangeRequested += (s, request) =>
				{
					var picker = (Picker)s;
					request.Result = request.Focus;
					if (request.Focus)
						new AlertDialog.Builder(Context).SetTitle(picker.Title).SetItems(picker.Items.ToArray(), (d, chosen) => picker.SelectedIndex = chosen.Which).Show();
				};
		}
	}

	public class DatePickerRenderer : ViewRenderer<DatePicker, EditText> { }

	public class TimePickerRenderer : ViewRenderer<TimePicker, EditText> { }

	public class ListViewRenderer : ViewRenderer<ListView, AListView> { }

	public class FrameRenderer : VisualElementRenderer<Frame> { }

	public class PageRenderer : VisualElementRenderer<Page> { }

	public static class ColorExtensions
	{
		public static AColor ToAndroid(this Color self) => new AColor((byte)(255 * self.A) << 24 | (byte)(255 * self.R) << 16 | (byte)(255 * self.G) << 8 | (byte)(255 * self.B));
	}

	internal static class Platform
	{
		static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();

		/// <summary>The renderer exported for the element's type or its nearest base type, made on first sight; null when none is.</summary>
		internal static IVisualElementRenderer Attach(VisualElement element)
		{
			if (Renderers.TryGetValue(element, out var renderer))
				return renderer;
			var type = element.GetType();
			while (type != typeof(Element) && !typeof(IVisualElementRenderer).IsAssignableFrom(Registrar.Registered.GetHandlerType(type)))
				type = type.BaseType;
			renderer = type == typeof(Element) ? null : (IVisualElementRenderer)Activator.CreateInstance(Registrar.Registered.GetHandlerType(type));
			Renderers.Add(element, renderer);
			renderer?.SetElement(element);
			return renderer;
		}

		/// <summary>
		/// Lays out what the user sees of an element: the element and its visible descendants with
		/// their depth (list rows from the list's template, pages inside it left out), each given
		/// its renderer.
		/// </summary>
		internal static IEnumerable<(Element Element, int Depth)> Layout(Element element, int depth = 0)
		{
			if (element is VisualElement visual)
			{
				// A hidden element has its renderer too (a hidden picker still opens when focused).
				Attach(visual);
				if (!visual.IsVisible)
					yield break;
			}
			yield return (element, depth);
			IEnumerable<Element> children = element is ListView list ? list.TemplatedItems
				: element is ViewCell cell ? new[] { cell.View }
				: ((IElementController)element).LogicalChildren.Where(c => !(c is Page));
			foreach (var child in children.Where(c => c != null).ToList())
				foreach (var item in Layout(child, depth + 1))
					yield return item;
		}
	}
}
