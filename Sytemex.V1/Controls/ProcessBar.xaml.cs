/*
 * A user control that holds a disc size text, a disc kind and a progress percentage as dependency
 * properties, and keeps a derived Info label in the form "size, rate%". A change to DiscSize or
 * ProgressRate goes through a static change callback. That callback wraps the old and new values
 * in routed event args and calls the instance virtual handler. The handler raises the bubbling
 * routed event, then rebuilds Info from the new value and the other property's current value. A
 * ProgressRate outside 0 to 100 throws after its event has already been raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Sytemex.V1.Base;

namespace Sytemex.V1.Controls
{
	/// <summary>
	/// Interaction logic for ProcessBar.xaml
	/// </summary>
	public partial class ProcessBar : UserControl
	{
		#region Dependency Properties

		/// <summary>
		/// Registered with a change callback, so every new value both raises DiscSizeChanged and
		/// rewrites Info.
		/// </summary>
		public static readonly DependencyProperty DiscSizeProperty =
			DependencyProperty.Register("DiscSize", typeof(string), typeof(ProcessBar),
			new FrameworkPropertyMetadata(OnDiscSizeChanged));

		public static readonly RoutedEvent DiscSizeChangedEvent =
			EventManager.RegisterRoutedEvent("DiscSizeChanged", RoutingStrategy.Bubble,
			typeof(RoutedPropertyChangedEventHandler<string>), typeof(ProcessBar));


		/// <summary>
		/// Info has no callback; it is rewritten by the two change handlers below rather than
		/// computed when read.
		/// </summary>
		internal static readonly DependencyProperty InfoProperty =
			DependencyProperty.Register("Info", typeof(string), typeof(ProcessBar), new PropertyMetadata());


		/// <summary>
		/// No callback here, so changing DiscKind neither raises an event nor touches Info.
		/// </summary>
		public static readonly DependencyProperty DiscKindProperty =
			DependencyProperty.Register("DiscKind", typeof(DiscKind), typeof(ProcessBar),
					new PropertyMetadata());

		/// <summary>
		/// With no default given, ProgressRate starts at 0, so Info built before any rate change
		/// ends in "0%".
		/// </summary>
		public static readonly DependencyProperty ProgressRateProperty =
			DependencyProperty.Register("ProgressRate", typeof(int), typeof(ProcessBar),
			new FrameworkPropertyMetadata(OnProgressRateChanged));

		public static readonly RoutedEvent ProgressRateChangedEvent =
			EventManager.RegisterRoutedEvent("ProgressRateChanged", RoutingStrategy.Bubble,
			typeof(RoutedPropertyChangedEventHandler<int>), typeof(ProcessBar));

		#endregion

		#region Properties

		public string DiscSize
		{
			get
			{
				return (string)GetValue(DiscSizeProperty);
			}
			set
			{
				SetValue(DiscSizeProperty, value);
			}
		}

		internal string Info
		{
			get
			{
				return (string)GetValue(InfoProperty);
			}
			set
			{
				SetValue(InfoProperty, value);
			}
		}

		public DiscKind DiscKind
		{
			get
			{
				return (DiscKind)GetValue(DiscKindProperty);
			}
			set
			{
				SetValue(DiscKindProperty, value);
			}
		}

		public int ProgressRate
		{
			get
			{
				return (int)GetValue(ProgressRateProperty);
			}
			set
			{
				SetValue(ProgressRateProperty, value);
			}
		}

		#endregion
		
		public ProcessBar()
		{
			InitializeComponent();

		}


		#region Routed Events

		/// <summary>
		/// The cast holds because the callback is registered for this owner type; the event args
		/// carry the routed event so the instance handler can raise them directly.
		/// </summary>
		private static void OnDiscSizeChanged(DependencyObject obj,
				   DependencyPropertyChangedEventArgs args)
		{
			ProcessBar ctrl = (ProcessBar)obj;

			RoutedPropertyChangedEventArgs<string> e =
				new RoutedPropertyChangedEventArgs<string>((string)args.OldValue, (string)args.NewValue,
														   ProcessBar.DiscSizeChangedEvent);


			ctrl.OnDiscSizeChanged(e);
		}
		public event RoutedPropertyChangedEventHandler<string> DiscSizeChanged
		{
			add { AddHandler(DiscSizeChangedEvent, value); }
			remove { RemoveHandler(DiscSizeChangedEvent, value); }
		}
		/// <summary>
		/// Raises first, then updates Info; e.g. DiscSize "4.7 GB" with ProgressRate 35 gives Info
		/// "4.7 GB, 35%".
		/// </summary>
		protected virtual void OnDiscSizeChanged(RoutedPropertyChangedEventArgs<string> args)
		{
			RaiseEvent(args);

			Info = UpdateInfo(args.NewValue, ProgressRate);
		}

		static void OnProgressRateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			ProcessBar ctrl = (ProcessBar)obj;

			RoutedPropertyChangedEventArgs<int> e = new RoutedPropertyChangedEventArgs<int>((int)args.OldValue, (int)args.NewValue, ProcessBar.ProgressRateChangedEvent);

			ctrl.OnProgressRateChanged(e);
		}

		public event RoutedPropertyChangedEventHandler<int> ProgressRateChanged
		{
			add { AddHandler(ProgressRateChangedEvent, value); }
			remove { RemoveHandler(ProgressRateChangedEvent, value); }
		}

		protected virtual void OnProgressRateChanged(RoutedPropertyChangedEventArgs<int> args)
		{
			RaiseEvent(args);

			int rate = args.NewValue;
			// The check runs after RaiseEvent, so listeners already see a value such as 120 before
			// the exception, and Info keeps its previous text.
			if ((rate > 100) || (rate<0))
				throw new ApplicationException("Процент выполнения работы (заполнения диска) должен быть в диапазоне от 0 до 100");

			Info = UpdateInfo(DiscSize, rate);
		}

		#endregion

		#region Service Methods

		/// <summary>
		/// String.Format prints a null size as empty text, so (null, 0) yields ", 0%".
		/// </summary>
		static String UpdateInfo(string size, int rate)
		{
			return String.Format("{0}, {1}%", size, rate);
		}

		#endregion
		

	}
}
