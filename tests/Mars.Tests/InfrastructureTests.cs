/*
 * Checks the Cryptography helpers and OperationResult. An encrypted token decrypts back to its
 * text. GetHash gives one fixed digest for a known input. A result stops reporting success once
 * errors are added, and it keeps those errors in order.
 */
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Xunit;

namespace Mars.Tests
{
    public class InfrastructureTests
    {
        [Fact]
        public void EncryptASymmetric_RoundTripsThroughDecrypt()
        {
            var token = Cryptography.EncryptASymmetric("1234");

            Assert.NotEqual("", token);
            Assert.Equal("1234", Cryptography.DecryptAsymmetric(token));
            // Decryption also accepts the token with each plus sign turned into a space, which is
            // what form-decoding does to a base64 value taken from a URL.
            Assert.Equal("1234", Cryptography.DecryptAsymmetric(token.Replace("+", " ")));
        }

        [Fact]
        public void GetHash_IsSha256InBase64()
        {
            Assert.Equal("n4bQgYhMfWWaL+qgxVrQFaO/TxsrC4Is0V1sFbDwCgg=", Cryptography.GetHash("test"));
        }

        [Fact]
        public void OperationResult_CollectsErrors()
        {
            var result = new OperationResult<int>();
            Assert.True(result.Success);

            result.AddError(new Error { Description = "a" });
            result.AddError(new Error { Description = "b", Code = 103 });

            Assert.False(result.Success);
            Assert.Equal(new[] { "a", "b" }, new[] { result.Errors[0].Description, result.Errors[1].Description });
        }
    }
}
