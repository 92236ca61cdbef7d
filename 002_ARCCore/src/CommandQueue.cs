using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;

namespace ARC.Core
{
	public class CommandQueue
	{
		private const string LOG_TAG = "CommandQueue";
		// Single shared instance.
		static CommandQueue _instance = new CommandQueue();

		Task _commandProcessorTask;
		IAppCenterTracker _appCenterTracker;

		LinkedList<Command> _commandQueue = new LinkedList<Command>();
		object _lockObject = new object();

		// Constructor is 'private'.
		private CommandQueue()
		{
			ResolveContainerObjects();
		}

		// Resolve and initialise all the Container's objects.
		private void ResolveContainerObjects()
		{
			using (var scope = IoC.IoCContainer.BeginLifetimeScope())
			{
				_appCenterTracker = scope.Resolve<IAppCenterTracker>();
			}
		}

		// property Instance
		public static CommandQueue Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new CommandQueue();
				}
				return _instance;
			}
		}

		//	public function Enqueue
		public void Enqueue(Command command)
		{
			if (command == null)
			{
				return;
			}

			_appCenterTracker.TrackEvents($"Log : Enqueue : {command.CommandType}");

			lock (_lockObject)
			{
				if (_commandQueue.Count == 0)
				{
					_commandQueue.AddFirst(command);
					// A non-empty queue means a worker is already draining it. After the worker
					// dequeues the last command, it stays running through the tone and the pause,
					// so this check skips starting a second one, and the worker picks the new
					// command up on its next Dequeue. A worker whose Dequeue found the queue empty
					// has let go of the task (under this lock), so a new one starts.
					if (_commandProcessorTask == null || _commandProcessorTask.IsCompleted)
					{
						_commandProcessorTask = Task.Factory.StartNew(ProcessQueue);
					}
				}
				else
				{
					// Queue is not empty.
					if (!ReplaceCommand(_commandQueue.First, command))
					{
						// command not found, so add.
						_commandQueue.AddLast(command);
					}
				}
			}
		}

		//	private function Dequeue
		private Command Dequeue()
		{
			Command command = null;
			lock (_lockObject)
			{
				if (_commandQueue.Count > 0)
				{
					// The node is kept so its value can still be read after it is unlinked.
					LinkedListNode <Command> node = _commandQueue.First;
					try
					{
						_commandQueue.RemoveFirst();
					}
					catch (InvalidOperationException e)
					{
						_appCenterTracker.TrackException(e);
					}
					if (node != null)
					{
						command = node.Value;
					}
				}
				else
				{
					// The worker ends now; the next Enqueue starts another.
					_commandProcessorTask = null;
				}
			}
			return command;
		}

		//	private function ProcessQueue.
		private async void ProcessQueue()
		{
			Command command = Dequeue();

			// The worker ends as soon as Dequeue finds the queue empty.
			while (command != null)
			{
				_appCenterTracker.TrackEvents($"Log : ProcessQueue : {command.CommandType}");

				//	Commands sent from queue play simultaneously. Lets wait until the tones have finished.
				using (var scope = IoC.IoCContainer.BeginLifetimeScope())
				{
					var player = scope.Resolve<IPlayer>();
					if (player != null)
					{
						player.PlayTone(command.CommandData);
					}
				}

			// Blocks the worker thread for 500 ms after each tone so the next tone does not
			// overlap it.
			Task.Delay(500).Wait();
				//	Wait a few more milliseconds before reading the next command.

				command = Dequeue();//	Retrieve the next command from the queue.
			}
		}

		// When queue contains a command, searches the queue for a command of the same sort to replace.
		// Example: a new adjust volume command must replace a queued adjust volume command.
		private bool ReplaceCommand(LinkedListNode <Command> head, Command command)
		{
			bool replaced = false;
			while (head != null)
			{
				//	Replace command in the queue.
				if (IsCommandTypeEqual(head.Value.CommandType, command.CommandType))
				{
					_appCenterTracker.TrackEvents($"Log : ReplaceCommand : {command.CommandType}");
					head.Value = command;
					replaced = true;
					break;
				}
				head = head.Next;
			}
			return replaced;
		}

		//	A type of command is one of CommandPairing/CommandVolume/CommandSoundBalance/CommandTinnitus/CommandProgram/CommandIZoom/CommandSLNF				//	private function IsCommandTypeEqual
		private bool IsCommandTypeEqual(int queueCommand , int newCommand)
		{
			bool equalType = false;
			// Two values count as the same kind when both are defined in one of these enums. A
			// value defined in none of them never matches, so its command is always appended.
			if (
				(Enum.IsDefined(typeof(CommandPairing), queueCommand) && Enum.IsDefined(typeof(CommandPairing), newCommand))			||
				(Enum.IsDefined(typeof(CommandVolume), queueCommand) && Enum.IsDefined(typeof(CommandVolume), newCommand))				||
				(Enum.IsDefined(typeof(CommandSoundBalance), queueCommand) && Enum.IsDefined(typeof(CommandSoundBalance), newCommand))	||
				(Enum.IsDefined(typeof(CommandTinnitus), queueCommand) && Enum.IsDefined(typeof(CommandTinnitus), newCommand))			||
				(Enum.IsDefined(typeof(CommandProgram), queueCommand) && Enum.IsDefined(typeof(CommandProgram), newCommand))			||
				(Enum.IsDefined(typeof(CommandIZoom), queueCommand) && Enum.IsDefined(typeof(CommandIZoom), newCommand))				||
				(Enum.IsDefined(typeof(CommandSLNF), queueCommand) && Enum.IsDefined(typeof(CommandSLNF), newCommand))
			)
			{
				equalType = true;
			}
			return equalType;
		}
	}
}
