using System;

namespace Qualetro {
	/// <summary>
	/// 요청마다 한 번만 쓰는 임의의 값(nonce)
	/// </summary>
	public sealed class NonceGenerator {
		public string Code { get; private set; }

		public static NonceGenerator Generate() {
			return new NonceGenerator { Code = Guid.NewGuid().ToString("N") };
		}
	}
}
