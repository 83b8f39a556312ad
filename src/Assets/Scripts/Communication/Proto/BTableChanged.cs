/*
 * Wraps a single Table for a table-change message: GetProtoBufferBytes writes it as field 1, and
 * ParseFrom rebuilds it by creating a new Table and letting it parse the nested bytes. The Table
 * setter ignores null, so both the default constructor and a null constructor argument leave it
 * null.
 */
using System.Text;
using ProtoBuffer;
/// BTableChanged.cs
namespace Assets.Scripts.Communication.Proto
{
      public class BTableChanged : ISendable, IReceiveable	
      {
            public BTableChanged():base()	
            {
            }
            
            public BTableChanged( Table table ):this()	
            {
                  this.Table = table;
            }
            
            /* ++++++++++++++++++++++++++ */

            private bool HasTable
            {
                  get;
                  set;
            }
            private Table table;
            public Table Table
            {
                  get 
                  { 
                        return table;
                  }

                  set {
                        // A null assignment leaves the current Table and HasTable as they were.
                        if (value == null)
                            return;

                        this.HasTable = true;
                        table = value;
                  }
            }

            /* ++++++++++++++++++++++++++ */

            public byte[] GetProtoBufferBytes()	
            {
                  ProtoBufferWriter pbwriter = new ProtoBufferWriter();
                  // Written on every call; when Table was never set, the writer receives null.
                  pbwriter.Write(1, Table);
                  return pbwriter.GetProtoBufferBytes();
            }

            public void ParseFrom(byte[] buffer)		
            {
                  ParseFrom(buffer, 0, buffer.Length);
            }

            public void ParseFrom(byte[] buffer, int offset, int size)	
            {
                  if (null == buffer)
                  {
                        return;
                  }
                  ProtoBufferReader reader = new ProtoBufferReader(buffer, offset, size);
                  foreach (ProtoBufferObject pbo in reader.ProtoBufferObjs)
                  {
                        switch (pbo.FieldNumber)
                        {
                              case 1:
	                                    // Each field-1 entry replaces the Table object with a
	                                    // freshly parsed one; a buffer without field 1 leaves the
	                                    // current Table untouched.
	                                    this.Table = new Table();
                                    this.Table.ParseFrom((byte[])pbo.Value);
       break;
                        }
                  }
            }

            public override string ToString()		
            {
                  StringBuilder result = new StringBuilder();
                  result.Append("{");
                  // A null Table prints as "Table : ", with no comma before the closing brace.
                  result.Append("Table : " + Table);
                  result.Append("}");
                  return result.ToString();
            }
      }
}
