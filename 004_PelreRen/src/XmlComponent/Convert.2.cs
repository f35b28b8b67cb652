using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Globalization;
using System;

namespace PelreRen.XmlComponent 
{
  public class Convert
  {
    public Convert()
    {
    }
    /// <summary>
    ///  convert from value(object) to string
    /// </summary>
    /// <param name="objValue">value(object)</param>
    /// <returns> convert from value(object) to string</returns>
    public static string ConvertToString( object objValue )
    {
      if ( objValue == null ) {
        return null;
      }
      string strValue = null;
      // The converter is looked up from the instance, so a type-level or instance-provided
      // converter decides which branch below is taken.
      TypeConverter typeConverter = TypeDescriptor.GetConverter( objValue );
      Type stringType = typeof( String );
      // Text is used only when the converter works both ways with string, so the result can be
      // read back through the same converter; one-way converters fall through to the byte paths.
      if ( GetConversionSupported( typeConverter, stringType ) ) {
        // Invariant culture keeps numbers and dates in one fixed format regardless of the
        // machine's regional settings.
        strValue = (string)typeConverter.ConvertTo( null, CultureInfo.InvariantCulture, objValue, stringType );
      }
      else {
        StringBuilder builder = null;
        // A byte[] round trip is preferred over binary serialization and is stored as Base64 text.
        if ( GetConversionSupported( typeConverter, typeof( byte[] ) ) ) {
          builder = new StringBuilder();
          byte[] rgbytes = (byte[])typeConverter.ConvertTo( null, CultureInfo.InvariantCulture, objValue, typeof( byte[] ) );
          builder.Append( System.Convert.ToBase64String( rgbytes ) );
          strValue = builder.ToString();
        } else  if ( objValue.GetType().IsSerializable ) {
          builder = new StringBuilder();
          BinaryFormatter formatter = new BinaryFormatter();
          MemoryStream ms = new MemoryStream();
          // The whole object graph is written, so every referenced object must be serializable too
          // or Serialize throws.
          formatter.Serialize( ms, objValue );
          builder.Append( System.Convert.ToBase64String( ms.ToArray() ) );
          strValue = builder.ToString();
        }
      }
      return strValue;
    }
    /// <summary>
    /// TypeConverter's from and to is support;
    /// </summary>
    /// <param name="converter">TypeConverter</param>
    /// <param name="conversionType">from or to Type</param>
    /// <returns>bool</returns>
    public static bool GetConversionSupported( TypeConverter converter, Type conversionType )
    {
      // Both directions are required; a converter that can only write the type counts as
      // unsupported.
      return converter.CanConvertFrom( conversionType ) && converter.CanConvertTo( conversionType );
    }
    /// <summary>
    /// convert from string to custom type's value;
    /// support type: System.DBNull、System.Boolean、System.Byte、System.SByte、System.Char、
    ///     System.String、System.Int16、System.UInt16、System.Int32、System.UInt32、System.Int64、
    ///     System.UInt64、System.Decimal、System.Single、System.Double、System.DateTime;
    /// </summary>
    /// <param name="tType">custom type;like System.String etc.</param>
    /// <param name="strValue">convert from value(string)</param>
    /// <returns>custom type's value</returns>
    public static object ConvertToValue( System.Type tType, string strValue )
    {
      if ( strValue == null )
        return null;
      // All three methods lock on the same Type object, so conversions run one at a time across
      // every thread in the process.
      lock ( typeof( Convert ) ) {
        object oValue = null;

        try {
          // For DBNull the text itself is returned unchanged, not DBNull.Value.
          if ( tType == typeof( System.DBNull ) ) {
            oValue = strValue;
          } else if ( tType == typeof( System.Boolean ) ) {
            // These System.Convert string overloads parse with the current thread culture, unlike
            // ConvertToString, which writes invariant text; decimals and dates written on one
            // culture may fail or misread on another.
            oValue = System.Convert.ToBoolean( strValue );
          } else if ( tType == typeof( System.Byte ) ) {
            oValue = System.Convert.ToByte( strValue );
          } else if ( tType == typeof( SByte ) ) {
            oValue = System.Convert.ToSByte( strValue );
          } else if ( tType == typeof( System.Char ) ) {
            oValue = System.Convert.ToChar( strValue );
          } else if ( tType == typeof( String ) ) {
            oValue = strValue;
          } else if ( tType == typeof( Int16 ) ) {
            oValue = System.Convert.ToInt16( strValue );
          } else if ( tType == typeof( UInt16 ) ) {
            oValue = System.Convert.ToUInt16( strValue );
          } else if ( tType == typeof( Int32 ) ) {
            oValue = System.Convert.ToInt32( strValue );
          } else if ( tType == typeof( UInt32 ) ) {
            oValue = System.Convert.ToUInt32( strValue );
          } else if ( tType == typeof( Int64 ) ) {
            oValue = System.Convert.ToInt64( strValue );
          } else if ( tType == typeof( UInt64 ) ) {
            oValue = System.Convert.ToUInt64( strValue );
          } else if ( tType == typeof( Decimal ) ) {
            oValue = System.Convert.ToDecimal( strValue );
          } else if ( tType == typeof( Single ) ) {
            oValue = System.Convert.ToSingle( strValue );
          } else if ( tType == typeof( Double ) ) {
            oValue = System.Convert.ToDouble( strValue );
          } else if ( tType == typeof( DateTime ) ) {
            // Any type not listed falls through and returns null without throwing.
            oValue = System.Convert.ToDateTime( strValue );
          }
        } catch ( Exception e ) {
          throw e;
        }
        return oValue;
      }
    }

    /// <summary>
    /// convert from value(object) to custom type's value;
    /// support type: System.DBNull、System.Boolean、System.Byte、System.SByte、System.Char、
    ///      System.String、System.Int16、System.UInt16、System.Int32、System.UInt32、System.Int64、
    ///      System.UInt64、System.Decimal、System.Single、System.Double、System.DateTime
    /// </summary>
    /// <param name="tType">custom type;like System.String etc.</param>
    /// <param name="oValue">convert from value(object)</param>
    /// <returns>custom type's value</returns>
    public static object ConvertToValue( System.Type tType, object oValue )
    {
      if ( oValue == null )
        return null;
      lock ( typeof( Convert ) ) {
        // An exact type match returns the same instance without conversion.
        if ( tType == oValue.GetType() ) {
          return oValue;
        }
        object v = null;

        try {
          if ( tType == typeof( System.DBNull ) ) {
            v = oValue;
          } else if ( tType == typeof( System.Boolean ) ) {
            v = System.Convert.ToBoolean( oValue );
          } else if ( tType == typeof( System.Byte ) ) {
            v = System.Convert.ToByte( oValue );
          } else if ( tType == typeof( SByte ) ) {
            v = System.Convert.ToSByte( oValue );
          } else if ( tType == typeof( System.Char ) ) {
            v = System.Convert.ToChar( oValue );
          } else if ( tType == typeof( String ) ) {
            // For String the object is returned as is, not turned into text, so the result may not
            // be a string.
            v = oValue;
          } else if ( tType == typeof( Int16 ) ) {
            v = System.Convert.ToInt16( oValue );
          } else if ( tType == typeof( UInt16 ) ) {
            v = System.Convert.ToUInt16( oValue );
          } else if ( tType == typeof( Int32 ) ) {
            v = System.Convert.ToInt32( oValue );
          } else if ( tType == typeof( UInt32 ) ) {
            v = System.Convert.ToUInt32( oValue );
          } else if ( tType == typeof( Int64 ) ) {
            v = System.Convert.ToInt64( oValue );
          } else if ( tType == typeof( UInt64 ) ) {
            v = System.Convert.ToUInt64( oValue );
          } else if ( tType == typeof( Decimal ) ) {
            v = System.Convert.ToDecimal( oValue );
          } else if ( tType == typeof( Single ) ) {
            v = System.Convert.ToSingle( oValue );
          } else if ( tType == typeof( Double ) ) {
            v = System.Convert.ToDouble( oValue );
          } else if ( tType == typeof( DateTime ) ) {
            // An unlisted target type returns null; values not implementing IConvertible make the
            // calls above throw InvalidCastException.
            v = System.Convert.ToDateTime( oValue );
          }
        } catch ( Exception e ) {
          throw e;
        }
        return v;
      }
    }

    /// <summary>
    /// if obj is null or DBNull return decimal 0 else return obj;
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static object NullToZero( object obj )
    {
      lock ( typeof( Convert ) ) {
        // The zero is boxed as decimal, so callers receive a decimal for missing values whatever
        // the column's own type.
        decimal d = 0;
        if ( obj == null || obj.GetType() == typeof( DBNull ) )
          return d;
        else {
          return obj;
        }
      }
    }
  }
}
