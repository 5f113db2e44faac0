/*
 * Abstract base that stores two independent boolean flags, exposed both as internal fields and as
 * public read-write properties that pass values through unchanged.
 */
namespace DrabeRelCode.Extensions;

internal abstract class DualFlagBase : wbbqar
{
	internal bool primaryFlag;

	internal bool secondaryFlag;

	public bool PrimaryFlag
	{
		get
		{
			return this.primaryFlag;
		}
		set
		{
			this.primaryFlag = value;
		}
	}

	public bool SecondaryFlag
	{
		get
		{
			return this.secondaryFlag;
		}
		set
		{
			this.secondaryFlag = value;
		}
	}

	protected DualFlagBase()
	{
	}
}
