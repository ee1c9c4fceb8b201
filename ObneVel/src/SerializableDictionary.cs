/*
 * A Dictionary that XmlSerializer can write to and read from XML through IXmlSerializable, storing
 * each entry as a KeyValue element with Key and Value children. WriteXml emits one element per
 * entry, and ReadXml reads them back until the wrapping element's end tag. Each method catches
 * exceptions and reports them through SyveRex.ErrMsg.Show instead of rethrowing.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ObneVel
{
	// -------------------------------------------------------------------------------------------------------------------------

	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		// ---------------------------------------------------------------------

		public class KeyValue
		{
			public TKey Key { get; set; }
			public TValue Value { get; set; }
			/// <summary>
			/// XmlSerializer needs this public parameterless constructor to create KeyValue
			/// instances when deserializing.
			/// </summary>
			public KeyValue() { }

			// ---------------------------------------------------------------------

			public KeyValue( TKey key, TValue value )
			{
				try
				{
					Key		= key;
					Value	= value;
				}
				catch ( Exception ex )
				{
					SyveRex.ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod() );
				}
			}
		}

		// ---------------------------------------------------------------------

		public XmlSchema GetSchema()
		{
			try
			{
				return null;
			}
			catch ( Exception ex )
			{
				SyveRex.ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod() );

				return null;
			}
		}

		// ---------------------------------------------------------------------

		public void ReadXml( XmlReader reader )
		{
			try
			{
				XmlSerializer keySer  = new XmlSerializer( typeof( KeyValue ) );

				// IsEmptyElement must be read before Read() moves the reader on, because an empty
				// wrapper such as <Items/> has no end tag to consume.
				bool wasEmpty = reader.IsEmptyElement;

				reader.Read();

				if ( wasEmpty )
				{
					return;
				}

				// MoveToContent skips whitespace and comments, so the loop stops at the wrapper's
				// closing tag.
				while ( reader.MoveToContent() != XmlNodeType.EndElement )
				{
					KeyValue kv = (KeyValue)keySer.Deserialize( reader );

					if ( kv != null )
					{
						// Add throws on a duplicate key, so reading stops there and keeps the
						// entries already added.
						Add( kv.Key, kv.Value );
					}
				}

				// Consumes the wrapper's end tag, which leaves the caller's reader positioned
				// after this element.
				reader.Read();
			}
			catch ( Exception ex )
			{
				SyveRex.ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod() );
			}
		}

		// ---------------------------------------------------------------------

		public void WriteXml( XmlWriter writer )
		{
			try
			{
				// Marks whitespace inside this element as significant, so XML readers keep it.
				writer.WriteAttributeString( "xml", "space", null, "preserve" );

				XmlSerializer keySer = new XmlSerializer( typeof( KeyValue ) );

				foreach ( TKey key in this.Keys )
				{
					keySer.Serialize( writer, new KeyValue( key, this[key] ) );
				}
			}
			catch ( Exception ex )
			{
				SyveRex.ErrMsg.Show( ex, Assembly.GetExecutingAssembly(), MethodInfo.GetCurrentMethod() );
			}
		}
	}

	// -------------------------------------------------------------------------------------------------------------------------
}
