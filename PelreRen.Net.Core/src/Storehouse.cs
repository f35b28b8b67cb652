/*
 * Tracks a static storehouse count, starting at 1, in separate local and remoting copies chosen
 * per call by DataAccess.IsRemotingLogin(). Backup and Restore save and revert the active copy.
 * The query methods build SQL text against StorehouseBalance or ProductBalance and fetch one field
 * through a new DataAccessProxy instance for the given host.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using PelreRen;

namespace PelreRen.Net.Core{
	public class Storehouse
	{
		private static int intCount = 1;
		private static int intCountBak;

		private static int intRemotingCount=1;
		private static int intRemotingCountBak;

		

		public Storehouse()
		{
		}

		public static int Count
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				if(!DataAccess.IsRemotingLogin())
				{
					return intCount;
				}
				else
				{
					return  intRemotingCount;
				}
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if(!DataAccess.IsRemotingLogin())
				{
					intCount = value;
				}
				else
				{
					intRemotingCount = value;
				}
			}
		}


		/// <summary>
		/// Saves only the copy for the current login mode, so call it before changing Count if
		/// Restore is to revert it. Restore with no earlier Backup in that mode sets Count to 0,
		/// the default of the backup field.
		/// </summary>
		public static void Backup()
		{
			if(!DataAccess.IsRemotingLogin())
			{
				intCountBak = intCount;
			}
			else
			{
				intRemotingCountBak = intRemotingCount;
			}
		}

		public static void Restore()
		{
			if(!DataAccess.IsRemotingLogin())
			{
				intCount = intCountBak;
			}
			else
			{
				intRemotingCount = intRemotingCountBak;
			}

		}

		//取仓库存量
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetBalQuantity(string HostName,string StorehouseID,string ProductID)
		{
			object dBalQuantity;
			PelreRen.DataAccessProxy.DataAccess objDataAccess;
			object objTemp;
			
			if(StorehouseID == null || StorehouseID.Trim() == "" || ProductID == null || ProductID.Trim() == "")
				return null;

			StorehouseID = StorehouseID.Trim().Replace("'", "''");
			ProductID = ProductID.Trim().Replace("'", "''");

			dBalQuantity = 0;

			try
			{
				objDataAccess = new PelreRen.DataAccessProxy.DataAccess();
				objTemp = objDataAccess.GetFieldValue(HostName,"select BalQuantity from StorehouseBalance where StorehouseID='" + StorehouseID + "' and ProductID='" + ProductID + "'");
				
				if(objTemp == null)
					return dBalQuantity;

				dBalQuantity = System.Convert.ToDecimal(objTemp);

			}
			catch
			{
				throw;
			}

			return 	dBalQuantity;

			
		}

		//取总仓存量
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static object GetTotalBalQuantity(string HostName,string ProductID)
		{
			object dBalQuantity;
			PelreRen.DataAccessProxy.DataAccess objDataAccess;
			object objTemp;

			if(ProductID == null || ProductID.Trim() == "")
				return null;

            ProductID = ProductID.Trim().Replace("'", "''");

			dBalQuantity = 0;

			try
			{
				objDataAccess = new PelreRen.DataAccessProxy.DataAccess();
				objTemp = objDataAccess.GetFieldValue(HostName,"select BalQuantity from ProductBalance where ProductID='" + ProductID  + "'");
				
				if(objTemp == null)
					return dBalQuantity;

				dBalQuantity = System.Convert.ToDecimal(objTemp);

			}
			catch
			{
				throw;
			}

			return 	dBalQuantity;

			
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static string GetLocation( string HostName,string StorehouseID,string ProductID)
		{
			PelreRen.DataAccessProxy.DataAccess objDataAccess;
			object objTemp;
			string strSQL;
			
			if(StorehouseID == null || StorehouseID.Trim() == "" || ProductID == null || ProductID.Trim() == "")
				return null;

			StorehouseID = StorehouseID.Trim().Replace("'", "''");
			ProductID = ProductID.Trim().Replace("'", "''");

			strSQL = "SELECT Location FROM StorehouseBalance WHERE StorehouseID='" + StorehouseID + "' And ProductID = '" + ProductID + "'";
			try
			{
				objDataAccess = new PelreRen.DataAccessProxy.DataAccess();
				objTemp = objDataAccess.GetFieldValue(HostName,strSQL);
				
				if(objTemp == null)
					return null;

				return objTemp.ToString();
			}
			catch
			{
				throw;
			}
		}
	}
}
