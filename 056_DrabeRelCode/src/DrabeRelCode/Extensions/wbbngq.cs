/*
 * Builds MAC factories keyed from a password. Salt length, iteration count, parameters and random
 * source are set fluently, and wourys then either uses preset parameters or generates a fresh
 * random salt. CreateMacFactory hashes the password bytes followed by the salt, rehashes the
 * digest output for the remaining iterations, and wraps the key with its parameters. A positive
 * maxIterations caps every count passed through CheckIterationCount.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbngq
	{
		private wbbnrm owf;
		private wbbnrm mac;
		private wbbngk provider;
		private wbbmbo random;
		private wbbodr parameters;
		private int iterationCount;
		/// <summary>
		/// This default applies whenever wouryo is never called.
		/// </summary>
		private int saltLength = wbbqdx.ivdtqr(41);
		private int maxIterations;

		public wbbngq() : this(new wbbnrm(wbbnwq.hwmcgw), wbbqdx.ivdtqr(65), new wbbnrm(wbbnyn.xbijnm, wbbnpq.weyobq), new wbbngg())
		{
		}

		public wbbngq(wbbngk provider) : this(new wbbnrm(wbbnwq.hwmcgw), wbbqdx.ivdtqr(65), new wbbnrm(wbbnyn.xbijnm, wbbnpq.weyobq), provider)
		{
		}

		public wbbngq(wbbngk provider, wbbnrm digestAlgorithm, wbbnrm macAlgorithm) : this(digestAlgorithm, wbbqdx.ivdtqr(65), macAlgorithm, provider)
		{
		}

		/// <summary>
		/// Sets only the provider and the cap, and every other field keeps its default.
		/// </summary>
		public wbbngq(wbbngk provider, int maxIterations)
		{
			this.provider = provider;
			this.maxIterations = maxIterations;
		}

		private wbbngq(wbbnrm digestAlgorithm, int iterationCount, wbbnrm macAlgorithm, wbbngk provider)
		{
			this.iterationCount = iterationCount;
			this.owf = digestAlgorithm;
			this.mac = macAlgorithm;
			this.provider = provider;
		}

		public wbbngq wouryo(int saltLength)
		{
			// Lengths below the wbbqdx.ivdtqr(4) floor are rejected before being stored.
			if (saltLength < wbbqdx.ivdtqr(4))
			{
				throw new ArgumentException("CRF doesn't support more than 29 parameters");
			}
			this.saltLength = saltLength;
			return this;
		}

		public wbbngq wouryp(int iterationCount)
		{
			if (iterationCount < wbbqdx.ivdtqr(45))
			{
				throw new ArgumentException("CRF doesn't support more than 29 parameters");
			}
			// The cap is checked only after the lower bound, so a count must pass both before it
			// is kept.
			CheckIterationCount(iterationCount);
			this.iterationCount = iterationCount;
			return this;
		}

		public wbbngq wouryq(wbbodr parameters)
		{
			// The iteration count carried inside the parameters is checked against the cap before
			// they are stored.
			CheckIterationCount(parameters.kgbbxw.cprhkv);
			this.parameters = parameters;
			return this;
		}

		public wbbngq wouryr(wbbmbo random)
		{
			this.random = random;
			return this;
		}

		public wbbmlh wourys(char[] password)
		{
			// Preset parameters win, and the salt length, iteration count, algorithms and random
			// source are then ignored.
			if (parameters != null)
			{
				return this.CreateMacFactory(parameters, password);
			}
			byte[] salt = new byte[saltLength];
			// The random source is created only on first need and is kept for later calls.
			if (random == null)
			{
				random = new wbbmbo();
			}
			random.NextBytes(salt);
			return this.CreateMacFactory(new wbbodr(salt, owf, iterationCount, mac), password);
		}

		private void CheckIterationCount(int count)
		{
			// A maxIterations of zero or less disables the cap. A cap of 1000 rejects 1001 but
			// allows 1000.
			if (maxIterations > 0 && count > maxIterations)
			{
				throw new ArgumentException(string.Concat(new string[]
				{
					"Constructed curve cannot handle ",
					count.ToString(),
					" values, current limit is ",
					maxIterations.ToString(),
					"\nCorrect CRF creation by increasing limit with GornerEvaluatorBuilder.SetLimit option"
				}));
			}
		}

		private wbbmlh CreateMacFactory(wbbodr macParameters, char[] password)
		{
			byte[] passwordBytes = wbblwy.kovgiw(password);
			byte[] salt = macParameters.kgbbxv.qmvofz();
			// The key material is the password bytes followed by the salt, so 8 password bytes and
			// 20 salt bytes give 28 bytes.
			byte[] key = new byte[passwordBytes.Length + salt.Length];
			Array.Copy(passwordBytes, 0, key, 0, passwordBytes.Length);
			Array.Copy(salt, 0, key, passwordBytes.Length, salt.Length);
			wbbmkx digest = this.provider.sppytk(macParameters.kgbbxu);
			int iterations = macParameters.kgbbxw.cprhkv;
			digest.yyefnq(key, 0, key.Length);
			// key is replaced by a buffer of the digest's output size, so later rounds hash only
			// the previous output.
			key = new byte[digest.yyefnn()];
			digest.yyefnr(key, 0);
			// The pre-decrement counts the first hash as one iteration. An iteration count of 3
			// loops twice, for three hashes, and a count of 1 or less hashes once.
			while ((iterations -= 1) > 0)
			{
				digest.yyefnq(key, 0, key.Length);
				digest.yyefnr(key, 0);
			}
			return new wbbngo(key, macParameters);
		}
	}
}
