// Stand-in for Xamarin.Auth's account store (on Android a key store among the app's files): the
// accounts are kept per service in an XML file among the app's files on the host device.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;

namespace Xamarin.Auth
{
	public class Account
	{
		public Account() { }

		public string Username { get; set; }

		public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
	}

	public class AccountStore
	{
		readonly string _file;

		AccountStore(string file)
		{
			_file = file;
		}

		/// <summary>
		/// The accounts are written as plain XML, whereas Xamarin.Auth encrypts them in its key
		/// store.
		/// </summary>
		public static AccountStore Create(Context context) => new AccountStore(Path.Combine(context.FilesDir.AbsolutePath, "Xamarin.Auth.Accounts.xml"));

		XElement Load() => File.Exists(_file) ? XElement.Load(_file) : new XElement("accounts");

		public IEnumerable<Account> FindAccountsForService(string serviceId)
		{
			return Load().Elements("account").Where(a => (string)a.Attribute("service") == serviceId).Select(a =>
			{
				var account = new Account { Username = (string)a.Attribute("username") };
				foreach (var p in a.Elements("property"))
					account.Properties[(string)p.Attribute("name")] = p.Value;
				return account;
			}).ToList();
		}

		public void Save(Account account, string serviceId)
		{
			var accounts = Load();
			Remove(accounts, account, serviceId);
			accounts.Add(new XElement("account", new XAttribute("service", serviceId), new XAttribute("username", account.Username ?? ""),
				account.Properties.Select(p => new XElement("property", new XAttribute("name", p.Key), p.Value))));
			accounts.Save(_file);
		}

		public void Delete(Account account, string serviceId)
		{
			var accounts = Load();
			Remove(accounts, account, serviceId);
			accounts.Save(_file);
		}

		static void Remove(XElement accounts, Account account, string serviceId)
		{
			accounts.Elements("account").Where(a => (string)a.Attribute("service") == serviceId && (string)a.Attribute("username") == (account.Username ?? "")).Remove();
		}
	}
}
