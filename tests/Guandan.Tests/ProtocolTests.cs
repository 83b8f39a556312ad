/*
 * Checks the protobuf encoding of the message classes: one test encodes and parses a nested
 * message with a repeated list and a negative value, and the other pins the exact bytes of a small
 * message.
 */
using System.Linq;
using Assets.Scripts.Communication.Proto;
using Xunit;

namespace Guandan.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void MessageWithNestedRepeatedAndNegativeFieldsRoundTrips()
        {
            var sent = new SFriendListResult(new MsgResult { Code = 3, Msg = "好友" });
            // A level of -7 makes the parse sign-extend a ten-byte varint back into an int.
            sent.InfoList.Add(new FriendInfo("amy", "艾米", OnlineState.Offline, 0, -7));
            sent.InfoList.Add(new FriendInfo("bob", "鲍勃", OnlineState.Online, 1, 12));

            var got = new SFriendListResult();
            got.ParseFrom(sent.GetProtoBufferBytes());

            Assert.Equal(3, got.Result.Code);
            Assert.Equal("好友", got.Result.Msg);
            Assert.Equal(new[] { "amy", "bob" }, got.InfoList.Select(x => x.Username));
            Assert.Equal(new[] { -7, 12 }, got.InfoList.Select(x => x.Level));
            Assert.Equal(OnlineState.Online, got.InfoList[1].OnlineState);
        }

        [Fact]
        public void SmallMessageHasTheStandardWireBytes()
        {
            // A tag byte is the field number shifted left by three, or-ed with the wire type:
            // 1<<3|0 gives 0x08, and 2<<3|2 gives 0x12; 0x6F 0x6B are the ASCII bytes of ok.
            var bytes = new MsgResult { Code = -1, Msg = "ok" }.GetProtoBufferBytes();

            // Field 1 varint: a negative int is a 10-byte varint; field 2 length-delimited.
            Assert.Equal(new byte[] { 0x08, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x01, 0x12, 0x02, 0x6F, 0x6B }, bytes);
        }
    }
}
