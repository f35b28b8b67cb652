/*
 * Holds the current sheet's ID, the outbound storehouse ID and the last sale price as static
 * values, keeping a separate copy for local and remoting logins. Every accessor asks
 * DataAccess.IsRemotingLogin() on each call and reads or writes only the matching copy, so a value
 * set under one login mode is not seen under the other. GetTableID asks the data-access proxy for
 * a table's ID on the current user's host.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using PelreRen;


namespace PelreRen.Net.Core{
	public class Sheet
	{
		/// <summary>
		/// Local-mode copies; the strRemoting and intRemoting fields below mirror them for remoting
		/// logins. All start at 0 or an empty string.
		/// </summary>
		private static int intLastSalePrice = 0;
		private static string strSheetID = "";
		private static string strStorehouseID = "";
		private static int intRemotingLastSalePrice=0;
		private static string strRemotingSheetID="";
		private static string strRemotingStorehouseID="";

		public Sheet()
		{
		}


		//最近销售价格
		public static int LastSalePrice
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if(!DataAccess.IsRemotingLogin())
				{
					return intLastSalePrice;
				}
				else
				{
					return intRemotingLastSalePrice;
				}
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if(!DataAccess.IsRemotingLogin())
				{
					intLastSalePrice = value;
				}
				else
				{
					intRemotingLastSalePrice = value;
				}
			}
		}

		/// <summary>
		/// Read-only text form of the same pair LastSalePrice uses, so 150 reads as "150".
		/// </summary>
		public static string LastSalePriceStr
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if(!DataAccess.IsRemotingLogin())
				{
					return intLastSalePrice.ToString();
				}
				else
				{
					return intRemotingLastSalePrice.ToString();
				}
			}
		}

		//当前表单编码
		public static string SheetID
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if(!DataAccess.IsRemotingLogin())
				{
					return strSheetID;
				}
				else
				{
					return strRemotingSheetID;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if(!DataAccess.IsRemotingLogin())
				{
					strSheetID = value;
				}
				else
				{
					strRemotingSheetID = value;
				}
			}
		}

		//出库仓库编号
		public static string StorehouseID
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if(!DataAccess.IsRemotingLogin())
				{
					return strStorehouseID;
				}
				else
				{
					return strRemotingStorehouseID;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if(!DataAccess.IsRemotingLogin())
				{
					strStorehouseID = value;
				}
				else
				{
					strRemotingStorehouseID = value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetTableID(string TableName)
		{
			PelreRen.DataAccessProxy.DataAccess objDataAccess;
			
			if(TableName == null)
				return null;
			TableName = TableName.Trim();
			if(TableName == "")			
				return null;				

			try
			{
				objDataAccess = new PelreRen.DataAccessProxy.DataAccess();
				if(objDataAccess != null)			
					return objDataAccess.GetTableID(User.HostName,TableName);
			}
			catch
			{
				throw;
			}
			
			return null;
		}

		
	}
}
