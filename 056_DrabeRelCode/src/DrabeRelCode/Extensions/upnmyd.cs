/*
 * Holds three float arrays and a set of float and int values, which the full constructor copies
 * straight from its arguments.
 */
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// The parameterless constructor leaves every field at its default: kbtimy is null and all
	/// numbers are zero.
	/// </summary>
	internal sealed class upnmyd{
		//Field
		internal float[][] kbtimy;

		//Field
		internal float kbtimz;

		//Field
		internal float kbtina;

		//Field
		internal float kbtinb;

		//Field
		internal int kbtinc;

		//Field
		internal int kbtind;

		//Field
		internal int kbtine;

		//Field
		internal float kbtinf;

		//Field
		internal float kbting;

		//Field
		internal float kbtinh;

		//Field
		internal float kbtini;

		//Field
		internal float kbtinj;

		//Field
		internal float kbtink;

		//Constructor
		public upnmyd(){
		}

		//Constructor
		public upnmyd(float[] gho, float[] ghp, float[] ghq, float ghr, float ghs, float ght, int ghu, int ghv, int ghw, float ghx, float ghy, float ghz, float gia, float gib, float gic){
			upnmyd upnmyd = this;
			// The array length and slot indices come from upnrho.qvqupb, and any slot not assigned
			// below stays null.
			float[][] array = new float[upnrho.qvqupb(20)][];
			// The slots hold references to the caller's arrays, so later changes to gho, ghp or
			// ghq show through kbtimy.
			array[upnrho.qvqupb(3)] = gho;
			array[upnrho.qvqupb(2)] = ghp;
			array[upnrho.qvqupb(9)] = ghq;
			upnmyd.kbtimy = array;
			upnmyd.kbtimz = ghr;
			upnmyd.kbtina = ghs;
			upnmyd.kbtinb = ght;
			upnmyd.kbtinc = ghu;
			upnmyd.kbtind = ghv;
			upnmyd.kbtine = ghw;
			upnmyd.kbtinf = ghx;
			upnmyd.kbting = ghy;
			upnmyd.kbtinh = ghz;
			upnmyd.kbtini = gia;
			upnmyd.kbtinj = gib;
			upnmyd.kbtink = gic;
		}
	}
}
