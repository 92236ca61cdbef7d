// Stand-in for Android's main looper: one UI thread per device running posted and delayed work in
// order. It is also the thread's SynchronizationContext, so awaits in UI code come back to it and
// async void handlers are counted until they end.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.Host
{
	internal sealed class UiLoop : SynchronizationContext
	{
		sealed class Item
		{
			internal long Due;
			internal long Order;
			internal object Owner;
			internal Action Run;
		}

		readonly List<Item> _items = new List<Item>();
		readonly Device _device;
		internal readonly Thread Thread;
		long _order;
		int _operations;
		bool _running;

		internal UiLoop(Device device)
		{
			_device = device;
			Thread = new Thread(Loop) { IsBackground = true, Name = "main" };
			Thread.Start();
		}

		static long Now => System.Environment.TickCount64;

		internal void Post(Action run, long delayMs = 0, object owner = null)
		{
			lock (_items)
			{
				_items.Add(new Item { Due = Now + Math.Max(0, delayMs), Order = _order++, Owner = owner, Run = run });
				Monitor.PulseAll(_items);
			}
		}

		internal void Remove(object owner)
		{
			lock (_items)
				_items.RemoveAll(i => i.Owner == owner);
		}

		/// <summary>Runs the work on the UI thread and waits for it; its exception comes back to the caller.</summary>
		internal void Invoke(Action run)
		{
			if (Thread.CurrentThread == Thread)
			{
				run();
				return;
			}
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				Post(() =>
				{
					try { run(); }
					catch (Exception e) { error = e; }
					finally { done.Set(); }
				});
				done.Wait();
			}
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

		public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

		public override void OperationStarted() => Interlocked.Increment(ref _operations);

		public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

		public override SynchronizationContext CreateCopy() => this;

		internal bool Idle => Quiet && Volatile.Read(ref _operations) <= 0;

		/// <summary>No work runs or is due (async operations may still wait).</summary>
		internal bool Quiet
		{
			get
			{
				lock (_items)
					return !_running && !_items.Exists(i => i.Due <= Now);
			}
		}

		void Loop()
		{
			SetSynchronizationContext(this);
			_device.EnterUi();
			while (true)
			{
				Item next = null;
				lock (_items)
				{
					foreach (var item in _items)
					{
						if (next == null || item.Due < next.Due || (item.Due == next.Due && item.Order < next.Order))
							next = item;
					}
					if (next == null || next.Due > Now)
					{
						Monitor.Wait(_items, next == null ? Timeout.Infinite : (int)Math.Min(int.MaxValue, next.Due - Now));
						continue;
					}
					_items.Remove(next);
					_running = true;
				}
				try
				{
					next.Run();
				}
				catch (Exception e)
				{
					_device.Crash(e);
				}
				finally
				{
					lock (_items)
						_running = false;
				}
			}
		}
	}
}
