/*
 * Holds a single shared catalog of four basic Z-Wave device types, each a record of name, numeric
 * key, help text and comment. The one instance is built by a static field initializer and reached
 * through Instance. The two static lookups, by enum value or by byte key, read the records through
 * that instance and return null when nothing matches. Each enum value equals the key of its
 * matching record.
 */
using System;

namespace Pridevex.ZWave
{
	public class BasicDevices
	{
		public enum Types : byte
		{
			BASIC_TYPE_CONTROLLER = 1,
			BASIC_TYPE_ROUTING_SLAVE = 4,
			BASIC_TYPE_SLAVE = 3,
			BASIC_TYPE_STATIC_CONTROLLER = 2
		}

		/// <summary>
		/// Its values are set only by the constructor and exposed through getter-only properties,
		/// so a record cannot change after it is built.
		/// </summary>
		public class BasicDevice
		{
			private bool mReadOnly;
			private string mName;
			private byte mKey;
			private string mHelp;
			private string mComment;

			public BasicDevice(bool readOnly, string name, byte key, string help, string comment)
			{
				mReadOnly = readOnly;
				mName = name;
				mKey = key;
				mHelp = help;
				mComment = comment;
			}

			#region Properties

			public virtual bool ReadOnly
			{
				get
				{
					return mReadOnly;
				}
			}

			public virtual string Name
			{
				get
				{
					return mName;
				}
			}

			public virtual byte Key
			{
				get
				{
					return mKey;
				}
			}

			public virtual string Help
			{
				get
				{
					return mHelp;
				}
			}

			public virtual string Comment
			{
				get
				{
					return mComment;
				}
			}

			#endregion
		}

		#region Inffo

		public static BasicDevices Instance
		{
			get
			{
				return instance;
			}
		}

		#endregion

		#region Values

		#region Values: BASIC_TYPE_CONTROLLER

		public virtual BasicDevices.BasicDevice BASIC_TYPE_CONTROLLER
		{
			get
			{
				return mBASIC_TYPE_CONTROLLER;
			}
		}

		/// <summary>
		/// These instance-field initializers run when the private constructor is called, and only
		/// the static field below calls it, so each record is created once and shared by every
		/// lookup.
		/// </summary>
		private BasicDevices.BasicDevice mBASIC_TYPE_CONTROLLER = new BasicDevices.BasicDevice(false, "BASIC_TYPE_CONTROLLER", 1, "Basic Type Controller", "Node is a portable controller");

		#endregion

		#region Values: BASIC_TYPE_ROUTING_SLAVE

		public virtual BasicDevices.BasicDevice BASIC_TYPE_ROUTING_SLAVE
		{
			get
			{
				return mBASIC_TYPE_ROUTING_SLAVE;
			}
		}

		private BasicDevices.BasicDevice mBASIC_TYPE_ROUTING_SLAVE = new BasicDevices.BasicDevice(false, "BASIC_TYPE_ROUTING_SLAVE", 4, "Basic Type Routing Slave", "Node is a slave with routing capabilities");

		#endregion

		#region Values: BASIC_TYPE_SLAVE

		public virtual BasicDevices.BasicDevice BASIC_TYPE_SLAVE
		{
			get
			{
				return mBASIC_TYPE_SLAVE;
			}
		}

		private BasicDevices.BasicDevice mBASIC_TYPE_SLAVE = new BasicDevices.BasicDevice(false, "BASIC_TYPE_SLAVE", 3, "Basic Type Slave", "Node is a slave");

		#endregion

		#region Values: BASIC_TYPE_STATIC_CONTROLLER

		public virtual BasicDevices.BasicDevice BASIC_TYPE_STATIC_CONTROLLER
		{
			get
			{
				return mBASIC_TYPE_STATIC_CONTROLLER;
			}
		}

		private BasicDevices.BasicDevice mBASIC_TYPE_STATIC_CONTROLLER = new BasicDevices.BasicDevice(false, "BASIC_TYPE_STATIC_CONTROLLER", 2, "Basic Type Static Controller", "Node is a static controller");

		#endregion

		#endregion

		/// <summary>
		/// Static initialization runs before Instance is first read, so Instance does not return
		/// null.
		/// </summary>
		private static BasicDevices instance = new BasicDevices();

		private BasicDevices()
		{
		}

		/// <summary>
		/// Matches the enum's ToString text against each type name. The checks are independent, but
		/// the names differ, so at most one matches. An undefined value such as (Types)9 prints as
		/// "9" and yields null.
		/// </summary>
		public static BasicDevices.BasicDevice FindByName(BasicDevices.Types name)
		{
			BasicDevices.BasicDevice result = null;

			if (name.ToString() == "BASIC_TYPE_CONTROLLER")
			{
				result = Instance.BASIC_TYPE_CONTROLLER;
			}

			if (name.ToString() == "BASIC_TYPE_ROUTING_SLAVE")
			{
				result = Instance.BASIC_TYPE_ROUTING_SLAVE;
			}

			if (name.ToString() == "BASIC_TYPE_SLAVE")
			{
				result = Instance.BASIC_TYPE_SLAVE;
			}

			if (name.ToString() == "BASIC_TYPE_STATIC_CONTROLLER")
			{
				result = Instance.BASIC_TYPE_STATIC_CONTROLLER;
			}

			return result;

		}

		/// <summary>
		/// For example, key 4 returns the routing slave record, while 0 or 5 matches no branch and
		/// yields null.
		/// </summary>
		public static BasicDevices.BasicDevice FindByKey(byte key)
		{
			BasicDevices.BasicDevice result = null;

			if (key == 1)
			{
				result = Instance.BASIC_TYPE_CONTROLLER;
			}

			if (key == 4)
			{
				result = Instance.BASIC_TYPE_ROUTING_SLAVE;
			}

			if (key == 3)
			{
				result = Instance.BASIC_TYPE_SLAVE;
			}

			if (key == 2)
			{
				result = Instance.BASIC_TYPE_STATIC_CONTROLLER;
			}

			return result;

		}
	}
}
