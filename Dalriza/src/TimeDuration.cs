/*
 * Holds a duration as a whole number of minutes and converts it to and from hours, working days,
 * working weeks, working months and a percentage value handled through PercentConverter. The
 * conversions read the mutable statics HoursPerDay, HoursPerWeek and DaysPerMonth (8, 40 and 20 by
 * default), so changing them affects every later conversion. Values come in through the
 * constructors, which go through NormalizeTicks, or through ParseWithDefaultUnit, which every
 * Parse overload calls. They go out through the Format methods, which use
 * GetTimeValueForDisplayUnit and GetSymbol, or through ToTimeSpan. Because this is a struct,
 * mutators such as Add and Scale change only the copy they are called on.
 */
using System;
using System.Text.RegularExpressions;
using Dalriza;

///<summary>
/// The Structure is intended to be a lightweight TimeSpan.  It is mainly used by 
/// applications to read and write time.  All time should be recorded in MINUTES.
/// It is up to the user of the class to use the proper multipliers for days,weeks,months
/// and other units of converting to minutes.
///</summary>
///
public struct TimeDuration {
	/// <summary>
	/// The value is in unit, not only hours, and the conversion truncates toward zero: 1.999 hours
	/// gives (int)119.94 = 119 minutes.
	/// </summary>
	public TimeDuration( double hours, TimeDurationUnits unit ){
		totalMinutes = NormalizeTicks( hours, unit );
	}
	
	public TimeDuration( int minutes ) {
		totalMinutes = minutes;
	}
	
	/// <summary>
	/// Rounds to the nearest minute; Math.Round rounds midpoints to even, so 2.5 minutes becomes 2.
	/// </summary>
	public TimeDuration( TimeSpan timeSpan ) : this( (int)Math.Round( timeSpan.TotalMinutes, 0 ) ) {
	}
	
	/// <summary>
	/// Only a boxed TimeDuration can be equal; a plain int with the same count is not.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj is TimeDuration) {
			TimeDuration other = (TimeDuration) obj;
			return totalMinutes == other.totalMinutes;
		}
		return false;
	}
	
	/// <summary>
	/// The minute count serves as its own hash, which keeps it consistent with Equals.
	/// </summary>
	public override int GetHashCode() {
		return totalMinutes;
	}
	
	public static bool

	IsEqual(TimeDuration val1, TimeDuration val2) {
		return val1.totalMinutes == val2.totalMinutes;
	}
	
	public static bool

	IsNotEqual(TimeDuration val1, TimeDuration val2) {
		return !IsEqual(val1, val2);
	}
	
	public static bool

	IsGreater(TimeDuration val1, TimeDuration val2) {
		return val1.totalMinutes > val2.totalMinutes;
	}
	
	public static bool

	IsGreaterThanMinutes(TimeDuration val1, int val2) {
		return val1.totalMinutes > val2;
	}
	
	public static bool

	IsGreaterOrEqual(TimeDuration val1, TimeDuration val2) {
		return val1.totalMinutes >= val2.totalMinutes;
	}
	
	public static bool

	IsLess(TimeDuration val1, TimeDuration val2) {
		return val1.totalMinutes < val2.totalMinutes;
	}
	
	public static bool

	IsLessThanMinutes(TimeDuration val1, int val2) {
		return val1.totalMinutes < val2;
	}
	
	public static bool IsLessOrEqual(TimeDuration val1, TimeDuration val2) {
		return val1.totalMinutes <= val2.totalMinutes;
	}
	
	public void Subtract( TimeDuration span ) {
		totalMinutes -= span.totalMinutes;
	}
	
	/// <summary>
	/// With allowNegative false, 30 minus 45 gives 0 rather than -15.
	/// </summary>
	public void SubtractOptionallyClamped( TimeDuration span, bool allowNegative ) {
		if( allowNegative )
			totalMinutes -= span.totalMinutes;
		else
			totalMinutes = Math.Max( 0, totalMinutes - span.totalMinutes );
	}
	
	public void Add( TimeDuration span ) {
		totalMinutes += span.totalMinutes;
	}
	
	public void Subtract( int minutes ) {
		totalMinutes -= minutes;
	}
	
	public void Add( int minutes ) {
		totalMinutes += minutes;
	}
	
	/// <summary>
	/// The argument passes through PercentConverter.BasisPointsToFraction, and the product is
	/// rounded to whole minutes.
	/// </summary>
	public void ScaleByPercentage( int percent ) {
		
	    double pc = PercentConverter.BasisPointsToFraction( percent );
	    
	    totalMinutes = (int)Math.Round(totalMinutes * pc, 0 );
	}
	
	/// <summary>
	/// For example, 100 minutes scaled by 0.125 gives 12.5, which rounds to 12 under to-even
	/// rounding.
	/// </summary>
	public void Scale( double multiplicator ) {
		totalMinutes = (int)Math.Round(totalMinutes * multiplicator, 0 );
	}
	
	/// <summary>
	/// Below one hour the text uses whole minutes; otherwise it asks for hours with two digits,
	/// which the Hours branch of FormatInUnit does not use.
	/// </summary>
	public override string ToString() {
		if( TimeDurationUnits.Minutes == GetAutoUnit( this ) ){
			return FormatInUnit( TimeDurationUnits.Minutes, 0 );
		}
		return FormatInUnit( GetAutoUnit( this ), 2 );
	}
	
	public string FormatAutoUnit( int precision ) {
		return FormatInUnit( GetAutoUnit(this), precision );
	}
	
	public string FormatInUnitDefault( Dalriza.TimeDurationUnits unit ){
		return FormatInUnit( unit, 2 );
	}
	
	/// <summary>
	/// precision matters only for Weeks, Months and Percentage. Minutes, Hours and Days are built
	/// from integer parts, and an unlisted unit gives an empty string. format1 is the format used
	/// for the minute part.
	/// </summary>
	public string FormatInUnit( Dalriza.TimeDurationUnits unit, int precision ) {
		string format1 = StringDecryptor.Decrypt("ᓍᒛ");
		
		switch( unit ){
			case TimeDurationUnits.Minutes:
				return String.Format( StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), this.GetMinuteCount(), GetSymbol( unit ) );
				
			// The hour figure is the full count, not the hours within a day: 125 minutes gives 2
			// hours with a minute part of 5. The minute part is shown only when it is non-zero.
			case TimeDurationUnits.Hours:
				int minutes = GetMinutePart();
				if( minutes != 0 ){
					return String.Format( StringDecryptor.Decrypt("ᓤᒙᓦᒣᓤᒚᓦᒉᓤᒛᓦ"), ((int)Hours).ToString(), minutes.ToString( format1 ), GetSymbol( unit ) );
	    		}
	    		return String.Format( StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), ((int)Hours).ToString(), GetSymbol( unit ) );
	    		
	    	// Days are working days. At 8 hours per day, 600 minutes gives 1 day, an hour part of
	    	// (600/60)%8 = 2 and a minute part of 0. Each portion is written only when non-zero,
	    	// so a zero duration gives an empty string.
	    	case TimeDurationUnits.Days:
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
	    		int iDays = (int)Days;
	    		int iHours = GetHourPart();
	    		int iMinutes = GetMinutePart();
	    		if( iDays != 0 ){
	    			if( iHours == 0 && iMinutes == 0 ){
						sb.AppendFormat( StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), iDays, GetSymbol( unit ) );
					}
					else{
						sb.AppendFormat( StringDecryptor.Decrypt("ᓤᒙᓦᓤᒚᓦ"), iDays, GetSymbol( unit ) );
					}
	    		}
	    		if( iHours != 0 || iMinutes != 0 ){
	    			if( iMinutes != 0 ){
	    				sb.AppendFormat( StringDecryptor.Decrypt("ᒉᓤᒙᓦᒣᓤᒚᓦᒉᓤᒛᓦ"), iHours, iMinutes.ToString( format1 ), GetSymbol( TimeDurationUnits.Hours ) );
	    			}
	    			else{
	    				sb.AppendFormat( StringDecryptor.Decrypt("ᒉᓤᒙᓦᒉᓤᒚᓦ"), iHours, GetSymbol( TimeDurationUnits.Hours ) );
	    			}
	    		}
	    		return sb.ToString();
	    		
			case TimeDurationUnits.Weeks:
			case TimeDurationUnits.Months:
			case TimeDurationUnits.Percentage:
				
	    		// Fractional value in the target unit, rounded to precision digits by
	    		// DecimalFormatter.
	    		double d = GetTimeValueForDisplayUnit( totalMinutes, unit );
				
				return String.Format( StringDecryptor.Decrypt("ᓤᒙᓦᒉᓤᒚᓦ"), DecimalFormatter.FormatFraction( d, precision ), GetSymbol( unit ) );
	    		
	    	default:
	    		return string.Empty;
	    	
		}
	}
	
	public string FormatWithUnitNameAuto() {
		if( TimeDurationUnits.Minutes == GetAutoUnit( this ) ){
			return FormatWithUnitName( TimeDurationUnits.Minutes, 0 );
		}
		return FormatWithUnitName( GetAutoUnit( this ), 2 );
	}
	
	public string FormatWithUnitNameAutoDigits( int precision ) {
		return FormatWithUnitName( GetAutoUnit(this), precision );
	}
	
	public string FormatWithUnitNameDefault( Dalriza.TimeDurationUnits unit ){
		return FormatWithUnitName( unit, 2 );
	}
	
	/// <summary>
	/// Unlike FormatInUnit, every unit goes through the same fractional conversion and is followed
	/// by the name EnumDescription gives for the unit.
	/// </summary>
	public string FormatWithUnitName( Dalriza.TimeDurationUnits unit, int precision ) {
		double r = GetTimeValueForDisplayUnit( totalMinutes, unit );
		return DecimalFormatter.FormatFraction( r, precision ) + StringDecryptor.Decrypt("ᒉ") + EnumDescription.GetName( unit );
	}
	
	/// <summary>
	/// With asMinutes the raw count is written with a fixed suffix; otherwise the text is formatted
	/// in unit with two digits.
	/// </summary>
	public string FormatOptionalRaw( Dalriza.TimeDurationUnits unit, bool asMinutes ) {
		if( asMinutes ){
			return totalMinutes.ToString() + StringDecryptor.Decrypt("ᒎ");
		}
		return FormatInUnitDefault( unit );
	}
	
	/// <summary>
	/// Lenient defaults: no canonical handling, no exceptions (bad input yields Zero), negatives
	/// clamped to zero, and bare numbers read as hours.
	/// </summary>
	public static TimeDuration Parse( string timeSpan, out TimeDurationUnits parseTZ ) {
		return ParseWithFlags( timeSpan, out parseTZ, false, false );
	}
	
	public static TimeDuration ParseWithFlags( string timeSpan, out TimeDurationUnits parseTZ, bool isCanonical, bool throwOnBadParse ) {
		return ParseWithFlagsExtended( timeSpan, out parseTZ, isCanonical, throwOnBadParse, false );
	}
	
	public static TimeDuration ParseWithFlagsExtended( string timeSpan, out TimeDurationUnits parseTZ, bool isCanonical, bool throwOnBadParse, bool ignoreNegatives ) {
		return ParseWithDefaultUnit( timeSpan, out parseTZ, isCanonical, throwOnBadParse, ignoreNegatives, TimeDurationUnits.Hours );
	}
	
	/// <summary>
	/// Built on first use and then kept in canonicalRegex.
	/// </summary>
	private static Regex SgetTimeSpanCanonical() {
		if( canonicalRegex == null ){
			canonicalRegex = new Regex( StringDecryptor.Decrypt("ᒑᒨᒥᓟᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒔᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓅᒎ") );
		}
		return canonicalRegex;
	}
	
	/// <summary>
	/// Built on first use and kept in durationRegex; ParseWithDefaultUnit reads its groups by name.
	/// </summary>
	private static Regex SgetRegEx() {
		
		if( durationRegex == null ){
			
			durationRegex = new Regex( 
				StringDecryptor.Decrypt("ᒑᒑᒨᒥᓖᓘᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓖᓘᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᓅᓜᒓᒑᒑᒨᒥᓠᓎᓎᓔᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓠᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᓅᓜᒓᒑᒑᒨᒥᓍᓊᓢᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᓍᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᓅᓜᒓᒑᒑᒨᒥᓑᓘᓞᓛᓜᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᓅᓜᒓᒑᓑᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒒᒨᓅᓜᒓᒑᒑᒑᒑᒨᒥᓑᓘᓞᓛᓜᒶᓒᓗᒱᒱᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᒒᒣᒑᒨᒥᓑᓘᓞᓛᓜᒶᓒᓗᒶᒶᒿᓊᓕᓞᓎᒧᓅᓍᒔᒒᒒᓅᓜᒓᒑᓑᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᒒᓥᒑᒑᒨᒥᓖᓒᓗᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒔᒒᓅᓜᒓᓖᒑᓒᓄᓊᒖᓣᒪᒖᓃᓆᒓᒒᒨᒒᓥᒑᒑᒨᒥᓍᓎᓏᓊᓞᓕᓝᒿᓊᓕᓞᓎᒧᒑᓅᒔᓥᒖᒒᒨᓅᓍᒓᓅᒗᒨᓅᓍᒓᒒᒒᒒᒨ")
			);
		}
		return durationRegex;
	}
	
	public static TimeDuration ParseWithDefaultUnit( string timeSpan, out TimeDurationUnits parseTZ, 
	                      bool isCanonical, bool throwOnBadParse, bool ignoreNegatives, 
	                      TimeDurationUnits defaultUnit ) {
	                      
		// A null input throws here, before the try block, so throwOnBadParse does not apply to it.
		timeSpan = timeSpan.ToLower().Trim();
			
		// Hours is the reported unit whenever no branch sets another, blank input included.
		parseTZ = TimeDurationUnits.Hours;
		TimeDuration ret = Zero;
	    
		try{
			if( StringUtil.IsBlank( timeSpan ) ){
				return Zero;
			}
			// In canonical mode, text containing the same marker that GetSymbol returns for
			// Percentage must match the canonical pattern and is read as a percentage. If it does
			// not match, the resulting DataFormatException is rethrown or turned into Zero by the
			// catch.
			if( isCanonical ) {
	    		if( timeSpan.IndexOf( StringDecryptor.Decrypt("ᒎ") ) >= 0 ){
					Regex re1 = SgetTimeSpanCanonical();
					
					if(re1.IsMatch(timeSpan)) {
						Match m1 = re1.Match(timeSpan);
						string ms1 = m1.Result(StringDecryptor.Decrypt("ᒍᓤᓟᓊᓕᓞᓎᓦ"));
						
						double d1 = double.Parse( ms1 );
						
						parseTZ = TimeDurationUnits.Percentage;
						
						// Goes through NormalizeTicks with Percentage, so the stored count comes
						// from PercentConverter.FractionToBasisPoints.
						return new TimeDuration( d1, parseTZ );
					}
					else{
						throw new DataFormatException( String.Format( StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓍᓞᓛᓊᓝᓒᓘᓗᒉᓟᓊᓕᓞᓎᒣᒉᒐᓤᒙᓦᒐ"), timeSpan ) );
					}
				}
	    	}
	    	
	    	Regex re = SgetRegEx();
	    	
			if(re.IsMatch(timeSpan)) {
				
				Match m = re.Match(timeSpan);
				
				// Each extracted string is tested with StringUtil.IsBlank below, and only
				// non-blank ones add to the total.
				string tsMonths = m.Result( StringDecryptor.Decrypt("ᒍᓤᓖᓘᓜᒿᓊᓕᓞᓎᓦ") );
				string tsWeeks = m.Result( StringDecryptor.Decrypt("ᒍᓤᓠᓎᓎᓔᓜᒿᓊᓕᓞᓎᓦ") );
				string tsDays = m.Result( StringDecryptor.Decrypt("ᒍᓤᓍᓊᓢᓜᒿᓊᓕᓞᓎᓦ") );
				string tsHourPart = m.Result( StringDecryptor.Decrypt("ᒍᓤᓑᓘᓞᓛᓜᒶᓒᓗᒱᒱᒿᓊᓕᓞᓎᓦ") );
				string tsMinutes = m.Result( StringDecryptor.Decrypt("ᒍᓤᓑᓘᓞᓛᓜᒶᓒᓗᒶᒶᒿᓊᓕᓞᓎᓦ") );
				string tsHours = m.Result( StringDecryptor.Decrypt("ᒍᓤᓑᓘᓞᓛᓜᒿᓊᓕᓞᓎᓦ") );
				string tsMinuteOnly = m.Result( StringDecryptor.Decrypt("ᒍᓤᓖᓒᓗᒿᓊᓕᓞᓎᓦ") );
				string tsPercent = m.Result( StringDecryptor.Decrypt("ᒍᓤᓍᓎᓏᓊᓞᓕᓝᒿᓊᓕᓞᓎᓦ") );
				
				int acc = 0;
	    		
	    		double d = 0.0;
		    		
				// Exactly one of three branches runs: a minutes-only value, a bare number read in
				// defaultUnit, or an hour and minute pair. The tsHours, tsDays, tsWeeks and
				// tsMonths parts are then added on top.
				if( !StringUtil.IsBlank( tsMinuteOnly ) ){
					int tm = Int32.Parse( tsMinuteOnly );
					// When ignoreNegatives is false, negative parts are clamped to zero; when
					// true, they are kept.
					if( ignoreNegatives == false ){
						tm = Math.Max( tm, 0 );
					}
					acc += tm;
					parseTZ = TimeDurationUnits.Minutes;
				}
				else if( !StringUtil.IsBlank( tsPercent )){
					// double.Parse without a format provider reads the text using the current
					// culture.
					d = double.Parse( tsPercent );
					if( ignoreNegatives == false ){
						d = Math.Max( 0.0, d );
					}
					
					// For example, 1.5 with defaultUnit Days adds (int)(1.5*8*60) = 720 minutes.
					// Percentage or any unlisted unit adds nothing, although parseTZ still becomes
					// defaultUnit.
					switch( defaultUnit ){
						case TimeDurationUnits.Days:
							acc += (int)(d * HoursPerDay * 60);
							break;
						case TimeDurationUnits.Hours:
							acc += (int)(d * 60);
							break;
						case TimeDurationUnits.Minutes:
							acc += (int)d;
							break;
						case TimeDurationUnits.Months:
							acc += (int)(d * HoursPerDay * DaysPerMonth * 60);
							break;
						case TimeDurationUnits.Weeks:
							acc += (int)(d * HoursPerWeek * 60);
							break;
					}
					
					parseTZ = defaultUnit;
				}
				else{
		    				
					// For example, an hour part of 2 with a minute part of 30 gives 150 minutes.
					if( !StringUtil.IsBlank( tsHourPart ) ){
						int th = Int32.Parse( tsHourPart );
						if( ignoreNegatives == false ){
							th = Math.Max( 0, th );
						}
						acc += th * 60;
					}
					if( !StringUtil.IsBlank( tsMinutes )){
						int tm = Int32.Parse( tsMinutes );
						if( ignoreNegatives == false ){
							tm = Math.Max( 0, tm );
						}
						acc += tm;
					}
					parseTZ = TimeDurationUnits.Hours;
				}
				
				// Each later part overwrites parseTZ, so the largest unit present decides the
				// reported unit: months, then weeks, then days, then hours.
				if( !StringUtil.IsBlank( tsHours ) ){
					d = double.Parse( tsHours );
					if( ignoreNegatives == false ){
						d = Math.Max( 0.0, d );
					}
					
					acc += (int)( d * 60 );
					parseTZ = TimeDurationUnits.Hours;
	    		}
	    		if( !StringUtil.IsBlank( tsDays ) ){
	    			d = double.Parse( tsDays );
	    			if( ignoreNegatives == false ){
						d = Math.Max( 0.0, d );
					}
	    			
	    			// Working days: 2 days add 2*8*60 = 960 minutes with the default factor.
	    			acc += (int)(d * HoursPerDay * 60 );
	    			parseTZ = TimeDurationUnits.Days;
	    		}
	    		if( !StringUtil.IsBlank( tsWeeks ) ){
	    			d = double.Parse( tsWeeks );
	    			if( ignoreNegatives == false ){
						d = Math.Max( 0.0, d );
					}
	    			
	    			// One week adds 40*60 = 2400 minutes with the default factor.
	    			acc += (int)(d * HoursPerWeek * 60);
	    			parseTZ = TimeDurationUnits.Weeks;
	    		}
	    		if( !StringUtil.IsBlank( tsMonths ) ){
	    			d = double.Parse( tsMonths );
	    			if( ignoreNegatives == false ){
						d = Math.Max( 0.0, d );
					}
	    			
	    			// One month adds 20*8*60 = 9600 minutes with the default factors. Each part is
	    			// truncated to whole minutes on its own before summing.
	    			acc += (int)(d * DaysPerMonth * HoursPerDay * 60 );
	    			parseTZ = TimeDurationUnits.Months;
	    		}
	    		
	    		if( ignoreNegatives == false ){
					acc = Math.Max( acc, 0 );
				}
	    		
	    		ret = new TimeDuration( acc );
	    		
	    	}else{
	    		throw new DataFormatException( String.Format( StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓍᓞᓛᓊᓝᓒᓘᓗᒉᓟᓊᓕᓞᓎᒣᒉᒐᓤᒙᓦᒐ"), timeSpan ) );
	    	}
	    
	    		
		}
		catch( Exception ex ){
			// ret is assigned only after a successful sum, so a failed lenient parse returns Zero.
			if( throwOnBadParse == false ){
				return ret;
			}
			else{
				// Format errors raised above pass through unchanged. Other failures, such as an
				// Int32.Parse overflow, are wrapped in a DataFormatException built from the same
				// format string.
				if( ex is DataFormatException ){
					throw;
				}
				else {
					throw new DataFormatException( String.Format( StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓍᓞᓛᓊᓝᓒᓘᓗᒉᓟᓊᓕᓞᓎᒣᒉᒐᓤᒙᓦᒐ"), timeSpan ) );
				}
			}
		}
		
		return ret;
	}
	
	/// <summary>
	/// A user option finer than the origin, in the order Minutes, Hours, Days, Weeks, is replaced
	/// by the origin; any other option, Percentage included, is returned as given. A Months origin
	/// is always kept. For example, origin Days with option Hours gives Days, and with option Weeks
	/// gives Weeks.
	/// </summary>
	public static Dalriza.TimeDurationUnits ResolveUnit( Dalriza.TimeDurationUnits unitOrigin, Dalriza.TimeDurationUnits userDisplayOptions ){
		
	    switch ( unitOrigin ) {
	    	case TimeDurationUnits.Minutes:
	            return userDisplayOptions;
	        case TimeDurationUnits.Hours:
	            switch ( userDisplayOptions ) {
	            	case TimeDurationUnits.Minutes:
	            		return unitOrigin;
	            	default:
	                	return userDisplayOptions;
	            }
	        case TimeDurationUnits.Days:
	            switch ( userDisplayOptions ) {
	            	case TimeDurationUnits.Minutes:
	            	case TimeDurationUnits.Hours:
	                	return unitOrigin;
	                default:
	                	return userDisplayOptions;
	            }
	        case TimeDurationUnits.Weeks:
	        	switch ( userDisplayOptions ) {
	        		case TimeDurationUnits.Minutes:
	            	case TimeDurationUnits.Hours:
	            	case TimeDurationUnits.Days:
	                	return unitOrigin;
	                default:
	                	return userDisplayOptions;
	            }
	        case TimeDurationUnits.Months:
	        	return unitOrigin;
	        	
	        case TimeDurationUnits.Percentage:
	        	return userDisplayOptions;
	        default:
	            return userDisplayOptions;
		}
	}
	
	/// <summary>
	/// Picks only minutes or hours: anything under 60 minutes, negatives included, gives Minutes,
	/// and everything else gives Hours.
	/// </summary>
	public static TimeDurationUnits GetAutoUnit( TimeDuration time ){
		double hours = time.Hours; 
		if( hours < 1 ){
			return TimeDurationUnits.Minutes;
		}
		return TimeDurationUnits.Hours;
	}
	
	public void Reset() {
		totalMinutes = 0;
	}
	
	/// <summary>
	/// Converts working time into calendar time. Days rescales by 24/HoursPerDay, so 480 minutes
	/// (one working day) becomes 24 hours. Minutes and Hours convert directly, and Percentage or
	/// any unlisted unit gives a zero TimeSpan.
	/// </summary>
	public TimeSpan ToTimeSpan( TimeDurationUnits unit ) {
		
		int iHours = 0;
		switch( unit ){
			
			case TimeDurationUnits.Days:
				
				// convert work days to days first
				
				double d1 = totalMinutes/(60.0 * HoursPerDay);
				
				iHours = (int)Math.Round(d1*24.0, 0);
				
				break;
				
			// One working week of 2400 minutes becomes 24*7 = 168 hours.
			case TimeDurationUnits.Weeks:
				
				// convert work weeks to weeks
				
				double d2 = totalMinutes/(60.0 * HoursPerWeek );
				
				iHours = (int)Math.Round( d2 * 24.0 * 7, 0);
				
				break;
				
			case TimeDurationUnits.Minutes:
			case TimeDurationUnits.Hours:
				return new TimeSpan( 0, 0, totalMinutes, 0, 0 );
				
			// One working month of 9600 minutes becomes 24*20 = 480 hours, treating a calendar
			// month as DaysPerMonth days.
			case TimeDurationUnits.Months:
				
				// convert work months to months
				
				double d3 = totalMinutes/(60.0 * HoursPerDay * DaysPerMonth );
				
				iHours = (int)Math.Round( d3 * 24.0 * DaysPerMonth, 0);
				
				break;
		}
		return new TimeSpan( iHours, 0, 0 );
	}
	
	
	/// <summary>
	/// Supplies the unit suffix that FormatInUnit appends.
	/// </summary>
	private static string GetSymbol( Dalriza.TimeDurationUnits unit ){
		
		switch( unit ){
			case TimeDurationUnits.Days:
				return StringDecryptor.Decrypt("ᓍ");
			case TimeDurationUnits.Hours:
				return StringDecryptor.Decrypt("ᓑ");
			case TimeDurationUnits.Minutes:
				return StringDecryptor.Decrypt("ᓖᓒᓗ");
			case TimeDurationUnits.Months:
				return StringDecryptor.Decrypt("ᓖᓘᓜ");
			case TimeDurationUnits.Weeks:
				return StringDecryptor.Decrypt("ᓠ");
			case TimeDurationUnits.Percentage:
				return StringDecryptor.Decrypt("ᒎ");
			default:
				return StringDecryptor.Decrypt("");
				
		}
	}
	
	/// <summary>
	/// The reverse of NormalizeTicks, but without truncation. With the default factors, 600 minutes
	/// gives 10 hours, 1.25 days, 0.25 weeks or 0.0625 months. Minutes and unlisted units return
	/// the count unchanged.
	/// </summary>
	private static double GetTimeValueForDisplayUnit( int totalMinutes, Dalriza.TimeDurationUnits unit ){
		double ret = totalMinutes;
		switch( unit ){
			case TimeDurationUnits.Percentage:
				ret = PercentConverter.BasisPointsToFraction( totalMinutes );
				break;
			case TimeDurationUnits.Days:
				ret = ret/(60.0 * HoursPerDay);
				break;
			case TimeDurationUnits.Hours:
				ret = ret/(60.0);
				break;
			case TimeDurationUnits.Months:
				ret = ret/(60.0 * HoursPerDay * DaysPerMonth);
				break;
			case TimeDurationUnits.Weeks:
				ret = ret/(60.0 * HoursPerWeek);
				break;
			case TimeDurationUnits.Minutes:
				break;
		}
		return ret;
	}
	
	public int TotalMinutes {
		get{
			return totalMinutes;
		}
	}
	
	public void SetMinutes( int value ) {
		totalMinutes = value;
	}
	
	/// <summary>
	/// True only for a strictly positive count; a negative count has no value and also counts as
	/// EqualsEmpty.
	/// </summary>
	public bool HasValue {
	    get {
	        return totalMinutes > 0;
	    }
	}
	
	public bool EqualsEmpty{
	    get {
	        return totalMinutes <= 0;
	    }
	}
	
	public int TotalMinutes_DMS {
	    get {
	        return TotalMinutes;
	    }
	}
	
	public void SetWholeMinutes( int value ) {
		SetMinutes( value );
	}
	
	public int GetMinuteCount() {
		return totalMinutes;
	}
	
	/// <summary>
	/// Remainder after whole hours, so 125 gives 5; a negative count gives a negative part because
	/// C# % keeps the sign.
	/// </summary>
	public int GetMinutePart() {
		return totalMinutes % 60;
	}
	
	public double Hours {
		get{
			return GetTimeValueForDisplayUnit( totalMinutes, TimeDurationUnits.Hours );
		}
	}
	
	/// <summary>
	/// Hours within a working day: 600 minutes gives 10 % 8 = 2. A HoursPerDay below 1 makes the
	/// divisor zero, which throws.
	/// </summary>
	public int GetHourPart() {
		return ((totalMinutes / 60) % (int)HoursPerDay );
	}
	
	public double Days {
		get{
			return GetTimeValueForDisplayUnit( totalMinutes, TimeDurationUnits.Days );
		}
	}
	
	/// <summary>
	/// Multiplies and then truncates toward zero, so 0.5 days gives (int)(0.5*60*8) = 240 minutes;
	/// an unlisted unit gives 0.
	/// </summary>
	private static int NormalizeTicks( double val, TimeDurationUnits displayUnit ){
		int retTZ = 0;
	
		switch( displayUnit ){
			case TimeDurationUnits.Percentage:
				retTZ = PercentConverter.FractionToBasisPoints( val );
				break;
			case TimeDurationUnits.Minutes:
				retTZ = (int)val;
				break;
			case TimeDurationUnits.Hours:
				retTZ = (int)(val * 60);
				break;
			case TimeDurationUnits.Days:
				retTZ = (int)(val * 60 * HoursPerDay );
				break;
			case TimeDurationUnits.Weeks:
				retTZ = (int)(val * 60 * HoursPerWeek);
				break;
			case TimeDurationUnits.Months:
				retTZ = (int)(val * 60 * HoursPerDay * DaysPerMonth );
				break;
				
	
		}
		return retTZ;
	}
	
	// everything's recorded in minutes so we don't waste memory
	private int totalMinutes; 
	
	/// <summary>
	/// Mutable and shared by every value: changing it alters all later conversions, parses and
	/// formats, but stored counts are not rescaled.
	/// </summary>
	public static double HoursPerDay = 8.0;
	
	public static double HoursPerWeek = 40.0;
	
	public static double DaysPerMonth = 20.0;
	
	public static readonly TimeDuration Zero = new TimeDuration(0);
	
	/// <summary>
	/// Filled on first use by SgetTimeSpanCanonical.
	/// </summary>
	private static Regex canonicalRegex = null;
	
	private static Regex durationRegex = null;
}
