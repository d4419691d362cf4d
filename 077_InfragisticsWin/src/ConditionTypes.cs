#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win
{
	#region OperatorCondition Class

	/// <summary>
	/// A <see cref="ICondition"/> that uses a <see cref="ConditionOperator"/> and a comparison
	/// value to compare against an evaluated value.
	/// </summary>
	/// <seealso cref="ConditionOperator"/>
	[Serializable]
	[TypeConverter( typeof( Win.OperatorCondition.OperatorConditionTypeConverter ) )]
	public class OperatorCondition : ICondition, ICloneable, ISerializable
	{
		#region Private members

		private ConditionOperator conditionOperator;
		private bool isCaseSensitive = true;
		private object compareValue = null;

		private System.Text.RegularExpressions.Regex cachedRegEx = null;
		private System.Text.RegularExpressions.RegexOptions cachedRegExOptions = System.Text.RegularExpressions.RegexOptions.None;
		private string cachedRegExPattern = null;

		private EventHandler onConditionChanged = null;

		#endregion // Private members
			
		#region Default Settings

		private static readonly ConditionOperator DefaultConditionOperator = ConditionOperator.Equals;

		#endregion Default Settings

		#region Constructor


		/// <summary>
		/// Initializes a new <see cref="OperatorCondition"/> instance.
		/// </summary>
		/// <param name="conditionOperator">Operator that will be used to compare values.</param>
		/// <param name="compareValue">Value that will be compared against using the <see cref="ConditionOperator"/></param>
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue)
		{
			this.conditionOperator = conditionOperator;
			this.compareValue = compareValue;
		}

		/// <summary>
		/// Initializes a new <see cref="OperatorCondition"/> instance.
		/// </summary>
		/// <param name="conditionOperator">Operator that will be used to compare values.</param>
		/// <param name="compareValue">Value that will be compared against using the <see cref="ConditionOperator"/></param>
		/// <param name="isCaseSensitive"><b>true</b> if a case sensitive comparison is to be used. Otherwise <b>false</b>.</param>
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue, bool isCaseSensitive)
			: this(conditionOperator, compareValue)
		{
			this.isCaseSensitive = isCaseSensitive;
		}

		/// <summary>
		/// Constructor for deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		protected OperatorCondition( SerializationInfo info, StreamingContext context )
		{
			// set to default values
			this.compareValue = null;
			// Values that were omitted on write must come back as the same defaults the
			// ShouldSerialize methods compare against. Case sensitivity defaults to true here and
			// in the field initializer.
			this.isCaseSensitive = true;
			this.cachedRegEx = null;
			this.cachedRegExOptions = 0;
			this.cachedRegExPattern = null;

			// Entry names are matched through string interning.
			//
			SerializationEntry se;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				se = enumerator.Current;
				// string.IsInterned returns the interned instance only when the entry name is
				// already in the intern pool, and null otherwise. The case labels are literals and
				// so are interned, which lets the switch match on them; any unknown name is
				// skipped.
				switch ( string.IsInterned( se.Name ) )
				{
					case "CompareValue":
					{
						// The compare value may be of any type, so it goes through the
						// object-aware deserializer rather than a typed DeserializeProperty call.
						object tmp = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( se );
						this.compareValue = tmp;
						break;
					}
					case "ConditionOperator":
					{
						// When the stored entry cannot be read as a ConditionOperator, the helper
						// is given Equals as the fallback. Equals is also the default that
						// ShouldSerializeConditionOperator omits when writing.
						ConditionOperator tmp = (ConditionOperator)
							Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof(ConditionOperator), DefaultConditionOperator );
						this.conditionOperator = tmp;
						break;
					}
					case "IsCaseSensitive":
					{
						this.isCaseSensitive = (bool) Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( bool ), true );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Initializes a new <see cref="OperatorCondition"/> instance, converting the compare value to the specified type.
		/// </summary>
		/// <param name="conditionOperator">Operator that will be used to compare values.</param>
		/// <param name="compareValue">Value that will be compared against using the <see cref="ConditionOperator"/></param>
		/// <param name="isCaseSensitive"><b>true</b> if a case sensitive comparison is to be used. Otherwise <b>false</b>.</param>
		/// <param name="compareType">Type to which the compare value is converted.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public OperatorCondition(ConditionOperator conditionOperator, object compareValue, bool isCaseSensitive, Type compareType)
		{
			this.conditionOperator = conditionOperator;
			this.isCaseSensitive = isCaseSensitive;
			// Designer code reaches this constructor with the compare value's runtime type. The
			// value is converted back to that type so a literal emitted by the designer compares
			// as the original type. When the compare value was null, the designer passes
			// typeof(DBNull).
			this.compareValue = ValueConstraint.ValueToDataValue( compareValue, compareType, null, String.Empty );
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets a value that indicates whether the <see cref="OperatorCondition.CompareValue"/> is case sensitive.
		/// </summary>
		public bool IsCaseSensitive
		{
			get { return this.isCaseSensitive; }
			set
			{
				if (this.isCaseSensitive != value)
				{
					this.isCaseSensitive = value;

					this.FirePropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the value to which an evaluated value will be compared using the <see cref="OperatorCondition.ConditionOperator"/>.
		/// </summary>
		public object CompareValue
		{
			get { return this.compareValue; }
			set
			{
				if (this.compareValue != value)
				{
					this.compareValue = value;

					this.FirePropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the operator used in determining whether a cell passes the condition.
		/// </summary>
		/// <seealso cref="Win.ConditionOperator"/>
		public ConditionOperator ConditionOperator
		{
			get { return this.conditionOperator; }
			set
			{
				if (this.conditionOperator != value)
				{
					this.conditionOperator = value;

					this.FirePropertyChanged();
				}
			}
		}

		#endregion // Properties

		#region Private/Internal methods

		#region ConvertToString

		private string ConvertToString( object val, bool convertToLower )
		{
			string ret = val != null ? val.ToString() : null;

			if ( convertToLower && null != ret )
				ret = ret.ToLower( System.Globalization.CultureInfo.CurrentCulture );

			return ret;
		}

		#endregion //ConvertToString

		#region EvaluateMatchAsCompatibleTypes

		private bool EvaluateMatchAsCompatibleTypes( object val1, object val2 )
		{
			// Only the ordering and equality operators need both sides in the same type. The text
			// operators convert their operands to strings themselves, and IsNullOrEmpty looks only
			// at the evaluated value.
			bool needToCheckTypes = 
				   ConditionOperator.Equals == this.conditionOperator 
				|| ConditionOperator.NotEquals == this.conditionOperator
				|| ConditionOperator.GreaterThan == this.conditionOperator
				|| ConditionOperator.GreaterThanOrEqualTo == this.conditionOperator 
				|| ConditionOperator.LessThan == this.conditionOperator
				|| ConditionOperator.LessThanOrEqualTo == this.conditionOperator;

			if ( !needToCheckTypes )
				return this.EvaluateMatch( this.conditionOperator, val1, val2 );

			// For the six comparison operators, a null or DBNull on either side never matches.
			// NotEquals is included, so a null cell does not pass "not equal to 5".
			if ( null == val1 || null == val2 || val1 == System.DBNull.Value || val2 == System.DBNull.Value  )
				return false;

			object actualVal1 = val1;
			object actualVal2 = val2;
			// Mixed numeric types are widened to double before they are compared. An int 5 and a
			// decimal 5.0 both become 5.0d and compare as equal instead of falling through to
			// string comparison.
			if ( Utilities.IsNumericType( actualVal1.GetType() ) &&	Utilities.IsNumericType( actualVal2.GetType() ))
			{
				actualVal1 = ValueConstraint.ValueToDataValue( val1, typeof( double ), null, String.Empty );
				actualVal2 = ValueConstraint.ValueToDataValue( val2, typeof( double ), null, String.Empty );
			}

			// If the types still differ after numeric widening, both values are compared as text.
			// The string "10" and the int 10 then compare as "10" against "10", but ordering
			// becomes lexical, so "9" sorts after "10".
			if ( actualVal1.GetType() != actualVal2.GetType() )
			{	
				// convert both to string
				actualVal1 = actualVal1.ToString();
				actualVal2 = actualVal2.ToString();
			}
            
			return this.EvaluateMatch( this.conditionOperator, actualVal1, actualVal2 );
		}

		#endregion //EvaluateMatchAsCompatibleTypes

		#region EvaluateMatch

		/// <summary>
		/// Each negated operator is computed as the inverse of its positive form. Because of this,
		/// a null operand that makes the positive form false makes the negated form true. For
		/// example, DoesNotContain on a null value returns true.
		/// </summary>
		private bool EvaluateMatch( ConditionOperator conditionOperator, object val1, object val2 )
		{
			#region Compile Error Fix                    
			// compiler error fix, added initialization of bret
			bool bret = false;
			#endregion Compile Error Fix

			switch ( conditionOperator )
			{
				case ConditionOperator.Contains:
				{
					// When the comparison is not case sensitive, both sides are lowered with the
					// current culture before the ordinal IndexOf runs. A null on either side gives
					// false.
					string strVal1 = this.ConvertToString( val1, !this.isCaseSensitive );
					string strVal2 = this.ConvertToString( val2, !this.isCaseSensitive );

					bret =	null != strVal1
						&&	null != strVal2
						&&	-1 != strVal1.IndexOf( strVal2 );
					break;
				}
				case ConditionOperator.DoesNotContain:
					bret = !this.EvaluateMatch( ConditionOperator.Contains, val1, val2 );
					break;

				case ConditionOperator.DoesNotEndWith:
					bret = !this.EvaluateMatch( ConditionOperator.EndsWith, val1, val2 );
					break;

				case ConditionOperator.DoesNotMatch:
					bret = !this.EvaluateMatch( ConditionOperator.Match, val1, val2 );
					break;

				case ConditionOperator.DoesNotStartWith:
					bret = !this.EvaluateMatch( ConditionOperator.StartsWith, val1, val2 );
					break;

				case ConditionOperator.EndsWith:
				{
					string strVal1 = this.ConvertToString( val1, !this.isCaseSensitive );
					string strVal2 = this.ConvertToString( val2, !this.isCaseSensitive );
					bret =	null != strVal1
						&&	null != strVal2
						&&	strVal1.EndsWith( strVal2 );
					break;
				}

				case ConditionOperator.Equals:
					// Return true if both val1 and val2 are null.
					//
					bret = ( null == val1 && null == val2 ) 
						|| 0 == Utilities.DefaultCompare( val1, val2, !this.isCaseSensitive );
					break;

				case ConditionOperator.GreaterThan:
					bret = 0 < Utilities.DefaultCompare( val1, val2, !this.isCaseSensitive );
					break;

				case ConditionOperator.GreaterThanOrEqualTo:
					bret = 0 <= Utilities.DefaultCompare( val1, val2, !this.isCaseSensitive );
					break;

				case ConditionOperator.LessThan:
					bret = 0 > Utilities.DefaultCompare( val1, val2, !this.isCaseSensitive );
					break;

				case ConditionOperator.LessThanOrEqualTo:
					bret = 0 >= Utilities.DefaultCompare( val1, val2, !this.isCaseSensitive );
					break;

				case ConditionOperator.Like:
				{
					string strVal1 = this.ConvertToString( val1, !this.IsCaseSensitive );
					string strVal2 = this.ConvertToString( val2, !this.IsCaseSensitive );
					try
					{
						// Like uses Visual Basic pattern syntax, where * matches any run of
						// characters, ? matches one character and # matches one digit. With
						// CompareMethod.Text the pattern test ignores case; the operands have also
						// already been lowered.
						bret = null != strVal1 && null != strVal2 
                            // CompareMethod.Text indicates that a case-insensitive search should be conducted
							&& Microsoft.VisualBasic.CompilerServices.StringType.StrLike( strVal1, strVal2, this.IsCaseSensitive ?
                            Microsoft.VisualBasic.CompareMethod.Binary
							            :  Microsoft.VisualBasic.CompareMethod.Text );
					}
					catch
					{
						// A malformed pattern throws inside StrLike. That exception is treated as
						// "no match" rather than being passed on to the grid.
						bret = false;
					}

					break;
				}

				case ConditionOperator.Match:
					#region ConditionOperator.Match

				{
					if ( val1 != null && val2 != null )
					{
						// The compare value may already be a Regex, in which case it is used
						// exactly as given: its own options apply, and the case-sensitivity
						// setting does not alter it.
						System.Text.RegularExpressions.Regex regEx = val2 as System.Text.RegularExpressions.Regex;

						// Try to create a regular expression from the string.  Don't bother if
						// we already have a regular expression.
						//
						if ( regEx == null )
						{
							// The pattern text is not lowered, since lowering can change escape
							// sequences such as \D to \d. IgnoreCase is set instead when the
							// comparison is not case sensitive.
							string regExStr = ConvertToString( val2, false );

							if ( null != regExStr )
							{
								// Use the default RegEx Language Element, which is case-sensitive.  If
								// we are case-insensitive, then override the case-sensitive option.
								//
								System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.ExplicitCapture;

								if ( !this.IsCaseSensitive )
									options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;

								// Cache the RegEx.  If we have already cached an identical match, then just use
								// that one.  Otherwise, build a new RegEx and cache it.  This way we don't
								// have to instantiate a new RegEx for every Match call.
								//
								if ( this.cachedRegEx != null && this.cachedRegExPattern == regExStr && this.cachedRegExOptions == options )
									regEx = this.cachedRegEx;
								else
								{
									regEx = new System.Text.RegularExpressions.Regex( regExStr, options  );
									this.cachedRegEx = regEx;
									this.cachedRegExPattern = regExStr;
									this.cachedRegExOptions = options;
								}
							}
						}

						if ( regEx != null )
						{
							string strVal1 = this.ConvertToString( val1, !this.IsCaseSensitive );
							
							// When neither a Regex nor a pattern string is available, bret keeps
							// its false default.
							bret = null != strVal1 && regEx.IsMatch( strVal1 );
						}
					}

					break;
				}
					#endregion // ConditionOperator.Match

				case ConditionOperator.NotEquals:
					bret = !this.EvaluateMatch( ConditionOperator.Equals, val1, val2 );
					break;
				case ConditionOperator.NotLike:
					bret = !this.EvaluateMatch( ConditionOperator.Like, val1, val2 );
					break;

				case ConditionOperator.StartsWith:
				{
					string strVal1 = this.ConvertToString( val1, !this.IsCaseSensitive );
					string strVal2 = this.ConvertToString( val2, !this.IsCaseSensitive );

					// it must have at least as many characters
					if ( strVal1 != null && strVal2 != null && strVal1.Length >= strVal2.Length )
					{
						// turns out StartsWith is not case insensitive in the FCL
						bret = 0 == String.Compare( strVal1, 0, strVal2, 0, strVal2.Length, !this.IsCaseSensitive, System.Globalization.CultureInfo.CurrentCulture );
					}

					break;
				}

				case ConditionOperator.IsNullOrEmpty:
				{
					// Of the two operands, this operator uses only the evaluated value. Null,
					// DBNull and any value whose ToString is empty all count as empty.
					return (val1 == null || val1 == System.DBNull.Value || val1.ToString() == string.Empty);
				}
	
			}

			// An operator value that no case handles evaluates to false.
			return bret;
		}

		#endregion //EvaluateMatch

		#region ShouldSerializeCompareValue

		/// <summary>
		/// Returns true if <see cref="CompareValue"/> isn't null.
		/// </summary>
		/// <returns>True if <see cref="CompareValue"/> isn't null.</returns>
		protected bool ShouldSerializeCompareValue( )
		{
			return null != this.CompareValue;
		}

		#endregion // ShouldSerializeCompareValue

		#region ShouldSerializeConditionOperator

		/// <summary>
		/// Returns true if <see cref="ConditionOperator"/> property has been set to something 
		/// other than Equals which is default.
		/// </summary>
		/// <returns>True if property has been set to something other than Equals which is default.</returns>
		protected bool ShouldSerializeConditionOperator()
		{
			return ( OperatorCondition.DefaultConditionOperator != this.ConditionOperator );
		}

		#endregion // ShouldSerializeConditionOperator

		#region ShouldSerializeIsCaseSensitive

		/// <summary>
		/// Returns true if <see cref="IsCaseSensitive"/> property has been set to something 
		/// other than true which is default.
		/// </summary>
		/// <returns>True if IsCaseSensitive property has been set to something 
		/// other than true which is default.</returns>
		protected bool ShouldSerializeIsCaseSensitive()
		{
			// The local holds the default for IsCaseSensitive, which is true. Only false is
			// written during serialization.
			bool DEFAULT_DISPLAY_NUMBER_AS_PERCENT = true;
			return ( this.IsCaseSensitive != DEFAULT_DISPLAY_NUMBER_AS_PERCENT );
		}

		#endregion // ShouldSerializeIsCaseSensitive

		#region FirePropertyChanged

		/// <summary>
		/// Notifies of chagnes in properties.
		/// </summary>
		protected void FirePropertyChanged()
		{
			if ( null != this.onConditionChanged )
				this.onConditionChanged( this, EventArgs.Empty );
		}

		#endregion //FirePropertyChanged

		#endregion // Private/Internal methods

		#region IComplementableCondition Members
		/// <summary>
		/// Occurs when a property within this condition changes.
		/// </summary>
		public event EventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.onConditionChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.onConditionChanged -= value; }
		}
		#endregion

		#region NotGenerated ICloneable Members

		/// <summary>
		/// Creates a copy of this condition.
		/// </summary>
		/// <returns>A new <see cref="OperatorCondition"/> with the same settings.</returns>
		public object Clone()
		{
			// The compare value is cloned when it supports ICloneable, so editing the copy's value
			// does not alter the original. Value types and strings are shared as they are. Event
			// subscribers are not copied.
			OperatorCondition clone = new OperatorCondition(this.ConditionOperator, this.CompareValue is ICloneable ? ((ICloneable)this.CompareValue).Clone() : this.CompareValue);
			clone.IsCaseSensitive = this.IsCaseSensitive;
			return clone;
		}

		#endregion

		#region ICondition Members

		/// <summary>
		/// Returns true if the specified value passes the condition.
		/// </summary>
		/// <param name="value">Value to evaluate.</param>
		/// <param name="contextProvider">Provider of the context of the value.</param>
		/// <returns>True if the value matches the condition.</returns>
		public bool Matches(object value, IConditionContextProvider contextProvider)
		{
			// The context provider is not used by operator conditions; only the value and the
			// compare value take part.
			return this.EvaluateMatchAsCompatibleTypes(value, compareValue);
		}

		#endregion

		#region NotGenerated ISerializable Members

		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Each property is written only when it differs from its default, and the
			// deserialization constructor restores the same defaults. The entry names here must
			// stay equal to the case labels there.
			if (this.ShouldSerializeCompareValue())
			{
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "CompareValue", this.CompareValue);
			}
			if (this.ShouldSerializeConditionOperator())
			{
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ConditionOperator", this.ConditionOperator);
			}
			if (this.ShouldSerializeIsCaseSensitive())
			{
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsCaseSensitive", this.IsCaseSensitive);
			}
		}

		#endregion

		#region OperatorConditionTypeConverter class

		/// <summary>
		/// Type converter for a <see cref="OperatorCondition"/> class.
		/// </summary>
		public class OperatorConditionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns a boolean value indicating if the type converter can convert an instance to a different type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">The desired <see cref="Type"/> to which to convert.</param>
			/// <returns>Returns True value if the instance can be converted to the desired type otherwise False is returned.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts an instance into another type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If not supplied, the current culture is assumed.</param>
			/// <param name="value">The instance to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
			/// <returns>Returns an instance converted to the specified type.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( "destinationType" );

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) &&
					value is OperatorCondition )
				{
					OperatorCondition operCond = value as OperatorCondition;

					Type operatorConditionType = typeof( OperatorCondition );

					// The four-argument constructor is chosen so that the generated code carries
					// the compare value's type, which is needed to convert it back when it loads.
					ConstructorInfo ctor = operatorConditionType.GetConstructor( 
						new Type[] { typeof( ConditionOperator ), typeof( object ), typeof( bool ), typeof( Type ) } );

					if ( null != ctor )
					{
						// Pass a non-null type even when CompareValue is null so that the
						// constructor lookup does not fail with a null reference exception.
						//
						object compareValue = operCond.CompareValue;

						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, 
							new object[] { operCond.ConditionOperator, compareValue, operCond.IsCaseSensitive, ( null != compareValue ? compareValue.GetType() : typeof( DBNull ) ) } );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}

		#endregion // OperatorConditionTypeConverter
	}

	#endregion // OperatorCondition Class

	#region FormulaCondition Class

	/// <summary>
	/// A <see cref="ICondition"/> that uses a CalcEngine based formula to determine if a value passes the condition.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( Win.FormulaCondition.FormulaConditionTypeConverter ) )]
	public class FormulaCondition : ICondition, ICloneable, ISerializable
	{
		#region Private members

		private Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider = null;

		private Infragistics.Win.CalcEngine.IUltraCalcFormula compiledFormula = null;
		private bool haveCompiledFormula = false;
		private string formula = null;

		private FormulaConditionReferenceProvider refProvider = null;

		private EventHandler onConditionChanged = null;

		#endregion // Private members

		#region Constructor


		/// <summary>
		/// Initializes a new <see cref="FormulaCondition"/> instance.
		/// </summary>
		/// <param name="provider">IFormulaProvider used when evaluating the formula</param>
		public FormulaCondition( Infragistics.Win.CalcEngine.IFormulaProvider provider )
		{
			// A provider is required by this constructor because the reference provider is built
			// from it at once.
			if ( provider == null )
				throw new ArgumentNullException("provider");

			this.formulaProvider = provider;
			this.refProvider = new FormulaConditionReferenceProvider( provider ); 
		}

		/// <summary>
		/// Initializes a new <see cref="FormulaCondition"/> instance.
		/// </summary>
		/// <param name="provider">IFormulaProvider used when evaluating the formula</param>
		/// <param name="formula">Formula used to determine if the value passes the condition</param>
		public FormulaCondition( Infragistics.Win.CalcEngine.IFormulaProvider provider, string formula)
			: this( provider )
		{
			this.formula = formula;
		}

		/// <summary>
		/// Initializes a new <see cref="FormulaCondition"/> instance.
		/// </summary>
		/// <param name="formula">Formula used to determine if the value passes the condition</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public FormulaCondition( string formula )
		{
			// just call the property setter
			this.Formula = formula;
		}

		/// <summary>
		/// Constructor for deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		protected FormulaCondition( SerializationInfo info, StreamingContext context )
		{
			SerializationEntry se;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				se = enumerator.Current;
				switch ( se.Name )
				{
					case "Formula":
						// A null Formula is never written, so an entry that is present always
						// holds a string to call ToString on.
						string tmp = Infragistics.Shared.Serialization.Utils.DeserializeProperty( se, typeof( string ), null )
							.ToString();
						this.Formula = tmp;
						break;
				}
			}

		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the formula used to determine if the value passes the filter
		/// </summary>
		public string Formula
		{
			get
			{
				return this.formula;
			}

			set
			{
				if ( this.formula != value )
				{
					this.formula = value;
					// Clearing the flag makes the next Matches call compile the new text rather
					// than reuse the old formula.
					this.haveCompiledFormula = false;
					this.FirePropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the provider containing the <i>ConditionValue</i> that will be compared.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public IFormulaProvider FormulaProvider
		{
			get
			{
				return this.formulaProvider;
			}

			set
			{
				if ( this.formulaProvider != value )
				{
					this.formulaProvider = value;
					this.haveCompiledFormula = false;
					// A new reference provider is created so that references resolve through the
					// new provider. The last context and value from the old one are dropped.
					this.refProvider = new FormulaConditionReferenceProvider( formulaProvider ); 
					this.FirePropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets the reference obejct that is passed to the CalcEngine.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public RefBase ReferenceProvider
		{
			get
			{
				return this.refProvider;
			}
		}

		#endregion // Properties

		#region Private/Internal methods

		#region ShouldSerializeFormula

		/// <summary>
		/// Returns true if <see cref="Formula"/> property has been initialized to a non-empty 
		/// string which is non-default.
		/// </summary>
		/// <returns>True if the property has been initialized otherwise false.</returns>
		protected bool ShouldSerializeFormula() 
		{
			return null != this.Formula && this.Formula.Length > 0;
		}

		#endregion // ShouldSerializeFormula

		#region FirePropertyChanged

		/// <summary>
		/// Notifies of chagnes in properties.
		/// </summary>
		protected void FirePropertyChanged()
		{
			if ( null != this.onConditionChanged )
				this.onConditionChanged( this, EventArgs.Empty);
		}

		#endregion //FirePropertyChanged

		#endregion // Private/Internal methods

		#region IComplementableCondition Members
		/// <summary>
		/// Occurs when a property within this condition changes.
		/// </summary>
		public event EventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.onConditionChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.onConditionChanged -= value; }
		}
		#endregion

		#region NotGenerated ICloneable Members

		/// <summary>
		/// Creates a copy of this condition.
		/// </summary>
		/// <returns>A new <see cref="FormulaCondition"/> with the same settings.</returns>
		public object Clone()
		{
			FormulaCondition clone;

			if (this.formulaProvider == null)
				clone = new FormulaCondition(this.Formula);
			else
				clone = new FormulaCondition(this.formulaProvider, this.formula);

			// The clone shares the original's reference provider, including its last value and
			// context, rather than holding the one its constructor built.
			clone.refProvider = this.refProvider;
			return clone;
		}

		#endregion

		#region ICondition Members

		/// <summary>
		/// Returns true if the specified value passes the condition.
		/// </summary>
		/// <param name="value">Value to evaluate.</param>
		/// <param name="contextProvider">Provider of the context of the value.</param>
		/// <returns>True if the formula evaluates to true for the value.</returns>
		public bool Matches(object value, IConditionContextProvider contextProvider) 
		{
			// if no formula provider, then don't match
			if ( this.formulaProvider == null ||
				this.formulaProvider.CalcManager == null )
				return false;

			// don't recompile the formula needlessly
			if ( ! this.haveCompiledFormula ||
				this.compiledFormula == null )
			{
				// The formula is compiled against the reference provider, so the name
				// ConditionValue in the formula resolves to the value being tested.
				this.compiledFormula = this.formulaProvider.CalcManager.CompileFormula((Infragistics.Win.CalcEngine.IUltraCalcReference)this.refProvider, this.formula );
				this.haveCompiledFormula = true;
			}

			// A new UltraCalcValue is created only when the wrapped object differs by reference
			// from the last one. Repeated calls with the same boxed instance reuse the existing
			// value.
			if ( this.refProvider.Value == null || ( null != this.refProvider.Value && this.refProvider.Value.Value != value ) )
				this.refProvider.Value = new UltraCalcValue( value );

			// The context is set before Evaluate runs so that ResolveReference can map references
			// through an IFormulaProviderEx for this particular value.
			this.refProvider.ContextProvider = contextProvider;

			UltraCalcValue calcVal = this.compiledFormula.Evaluate((Infragistics.Win.CalcEngine.IUltraCalcReference)this.refProvider);

			// try to avoid throwing
			if ( calcVal.IsBoolean )
				return calcVal.ToBoolean();

			return false;
		}

		#endregion // ICondition Members
        
		#region NotGenerated ISerializable Members

		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (this.ShouldSerializeFormula())
			{
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Formula", this.Formula);
			}
		}

		#endregion
		#region FormulaConditionTypeConverter class

		/// <summary>
		/// Type converter for a <see cref="FormulaCondition"/> class.
		/// </summary>
		public class FormulaConditionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns a boolean value indicating if the type converter can convert an instance to a different type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">The desired <see cref="Type"/> to which to convert.</param>
			/// <returns>Returns True value if the instance can be converted to the desired type otherwise False is returned.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts an instance into another type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If not supplied, the current culture is assumed.</param>
			/// <param name="value">The instance to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
			/// <returns>Returns an instance converted to the specified type.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( "destinationType" );

				if ( destinationType == typeof( InstanceDescriptor ) &&
					value is FormulaCondition )
				{
					FormulaCondition condition = value as FormulaCondition;

					// The designer recreates the condition from its formula text alone. The
					// provider is not part of the generated code and must be set afterwards.
					Type operatorConditionType = typeof( FormulaCondition );

					ConstructorInfo ctor = operatorConditionType.GetConstructor( 
						new Type[] { typeof( string ) } );

					if ( null != ctor )
					{
						return new InstanceDescriptor( ctor, 
							new object[] { condition.Formula } );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}

		#endregion // FormulaConditionTypeConverter class
		
		#region Private Class FormulaConditionReferenceProvider

		/// <summary>
		/// Private class used as the REfBAse object that is passed on to the CalcEngine.  Returns the object's value when queried by the CalcEngine.
		/// </summary>
		private class FormulaConditionReferenceProvider : RefBase
		{
			private Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider = null;

			// Context of the value last evaluated. Used to let an IFormulaProviderEx
			// resolve references based on that context.
			//
			private IConditionContextProvider lastContextProvider = null;

			/// <summary>
			/// Creates the object.
			/// </summary>
			/// <param name="formulaProvider">Formula provider</param>
			public FormulaConditionReferenceProvider( Infragistics.Win.CalcEngine.IFormulaProvider formulaProvider )
			{
				this.formulaProvider = formulaProvider;
			}

			/// <summary>
			/// Context provider of the value being evaluated.
			/// </summary>
			public IConditionContextProvider ContextProvider
			{
				get
				{
					return this.lastContextProvider;
				}
				set
				{
					this.lastContextProvider = value;
				}
			}

			/// <summary>
			/// IFormulaProvider used in evaluating formula
			/// </summary>
			public Infragistics.Win.CalcEngine.IFormulaProvider FormulaProvider
			{
				get
				{
					return this.formulaProvider;
				}
				set
				{
					this.formulaProvider = value;
				}
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.AbsoluteName"/>
			/// </summary>
			public override string AbsoluteName
			{
				get
				{
					return string.Format( "//{0}/{1}",  typeof( FormulaCondition ).Name, this.ElementName );
				}
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.BaseParent"/>
			/// </summary>
			public override RefBase BaseParent
			{
				get
				{
					return null;
				}
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.BuildReference( RefParser, bool )"/>
			/// </summary>
			protected override IUltraCalcReference BuildReference( RefParser buildRP, bool forceDataRef )
			{
				
				// if the reference is only our element name, then the reference is to 
				// this object
				string refString = buildRP.ToString();
				// The reference may name this object by its bare element name or by its absolute
				// name, "//FormulaCondition/ConditionValue", and the comparison ignores case.
				if ( 0 == string.Compare( refString , this.ElementName, true ) ||
					0 == string.Compare( refString , this.AbsoluteName, true )
					)
					return this;

				RefTuple nextTuple;
				IEnumerator enumerator = buildRP.GetEnumerator();
				
				// build our own ref if it is of this kind
				if ( buildRP.IsFullyQualified && enumerator.MoveNext() )
				{
					nextTuple = (RefTuple)enumerator.Current;

					// not the FormulaCondition, needs a reference from the CalcManager
					if ( this.FormulaProvider != null && this.FormulaProvider.CalcManager != null && 0 != string.Compare( this.ElementName, nextTuple.Name, true ) )
					{
						return this.FormulaProvider.CalcManager.GetReference( buildRP.ToString() );
					}
				}
				

				// CalcManager build
				// we may know where to build the reference
				IUltraCalcReference ret = FormulaProvider.Reference.CreateReference( buildRP.ToString() );
					
				// build was successful
				if ( !( ret is UltraCalcException ) )
					return ret;

				// we couldn't build the reticular reference the provider has
				// so we'll have to setup our own reference loop
				return base.RefLoop( this, enumerator, forceDataRef );
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.ElementName"/>
			/// </summary>
			public override string ElementName
			{
				get
				{
					return "ConditionValue";
				}
			}


			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.FindAll"/>
			/// </summary>
			public override IUltraCalcReference FindAll(string name)
			{
				return this.FindItem( name );
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.FindItem(string, int, bool)"/>
			/// </summary>
			public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
			{
				// Names are matched against ConditionValue case sensitively here, unlike in
				// BuildReference.
				if(name == this.ElementName)
					return this;

				// if the formula provider's reference provider is a RefBase
				// then allow it do complete the search
				if ( this.formulaProvider != null && this.formulaProvider.Reference is RefBase )
				{
					RefBase refb = (RefBase)this.formulaProvider.Reference;
					return refb.FindItem( name, index, isRelative );
				}

				// An error reference is returned rather than null when the name is neither this
				// element nor resolvable by the provider.
				return new UltraCalcReferenceError(name);
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.FindItem(string, string)"/>
			/// </summary>
			public override IUltraCalcReference FindItem(string name, string index)
			{
				if (name == this.ElementName)
					return this;
				
				// if the formula provider's reference provider is a RefBase
				// then allow it do complete the search
				if ( this.formulaProvider != null && this.formulaProvider.Reference is RefBase )
				{
					RefBase refb = (RefBase)this.formulaProvider.Reference;
					return refb.FindItem( name, index );
				}

				return new UltraCalcReferenceError(name);
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.FindItem(string)"/>
			/// </summary>
			public override IUltraCalcReference FindItem(string name)
			{
				// the ElementName will match
				if ( name == this.ElementName )
					return this;

				// if the formula provider's reference provider is a RefBase
				// then allow it do complete the search
				if ( this.formulaProvider != null && this.formulaProvider.Reference is RefBase )
				{
					RefBase refb = (RefBase)this.formulaProvider.Reference;
					return refb.FindItem( name );
				}
				
				// nope, no match here
				return new UltraCalcReferenceError( name );
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.FindRoot"/>
			/// </summary>
			protected override RefBase FindRoot()
			{
				// This object is its own root, since BaseParent is null.
				return this;
			}

			/// <summary>
			/// Overriden. See <see cref="Infragistics.Win.CalcEngine.RefBase.FindSummaryItem"/>
			/// </summary>
			public override IUltraCalcReference FindSummaryItem(string name)
			{
				// if the formula provider's reference provider is a RefBase
				// then allow it do complete the search
				if ( this.formulaProvider != null && this.formulaProvider.Reference is RefBase )
				{
					RefBase refb = (RefBase)this.formulaProvider.Reference;
					return refb.FindSummaryItem( name );
				}

				return new UltraCalcReferenceError(name);
			}

			// Lets an IFormulaProviderEx resolve the reference based on the context
			// of the value being evaluated.
			//
			/// <summary>
			/// Overridden. See <see cref="Infragistics.Win.CalcEngine.RefBase.ResolveReference( IUltraCalcReference, ResolveReferenceType )"/>
			/// </summary>
			public override IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
			{
				// Context-based resolution applies only when the reference's context is an
				// IFormulaProviderEx and a context provider has been set by Matches. Otherwise the
				// base resolution is used.
				if ( inReference.Context is IFormulaProviderEx )
				{
					IFormulaProviderEx formulaProviderEx = inReference.Context as IFormulaProviderEx;
					if ( null != this.ContextProvider && null != this.ContextProvider.Context )
					{
						IUltraCalcReference r = formulaProviderEx.GetReferenceFromContext( this.ContextProvider.Context );
						if ( null != r )
							return r.ResolveReference( inReference, referenceType );
					}
				}

				return base.ResolveReference(inReference, referenceType);
			}

			private UltraCalcValue formulaCompareValue = null;
			
			/// <summary>
			/// Gets or sets the value that was passed to the object.
			/// </summary>
			public override Infragistics.Win.CalcEngine.UltraCalcValue Value
			{
				get
				{
					return this.formulaCompareValue;
				}

				set
				{
					// Set the value if the new one is different than the existing one.
					//
					if ( this.formulaCompareValue != value )
						this.formulaCompareValue = value;
				}
			}
		}

		#endregion // Private Class FormulaConditionReferencProvider
	}

	#endregion // FormulaCondition Class	

	#region ComplementCondition Class

	/// <summary>
	/// A <see cref="ICondition"/> class that uses another condition and evalutes to a complement
	/// of the respective condition.
	/// </summary>
	/// <remarks>
	/// <p class="body">The ComplementCondition creates a logical operator that evalutes to the opposite of the normal condition result.</p>
	/// <p class="body">For example ,if used to wrap an EqualsCondition for "Sample" the ComplementCondition would create the oppposite logic, "NotEqual", and evaluate to "NotEqualsCondition('Sample')"</p>
	/// </remarks>
	/// <seealso cref="ConditionOperator"/>
	[Serializable]
	[TypeConverter( typeof( Win.ComplementCondition.ComplementConditionTypeConverter ) )]
	public class ComplementCondition : ICondition, ICloneable, ISerializable
	{
		#region Private members

		private ICondition conditionToComplement = null;

		private EventHandler onConditionChanged = null;

		#endregion // Private members

		#region Constructor

		/// <summary>
		/// Creates a new <see cref="ComplementCondition"/> instance.
		/// </summary>
		public ComplementCondition()
		{
		}

		/// <summary>
		/// Creates a new <see cref="ComplementCondition"/> instance.
		/// </summary>
		/// <param name="condition">Condition to complement</param>
		public ComplementCondition( ICondition condition )
			: this()
		{
			this.conditionToComplement = condition;
		}

		/// <summary>
		/// Constructor for deserialization.
		/// </summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		protected ComplementCondition( SerializationInfo info, StreamingContext context )
		{
			SerializationEntry se;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				se = enumerator.Current;
				// Only the Condition entry is read. If the stored object does not implement
				// ICondition, the cast yields null, and Matches then returns false.
				if (se.Name == "Condition")
				{
					ICondition tmp = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty(se) as ICondition;
					this.conditionToComplement = tmp;
				}
			}
		}
		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the condition this instance is complementing
		/// </summary>
		public ICondition Condition
		{
			get
			{
				return this.conditionToComplement;
			}
			set
			{
				if ( conditionToComplement != value )
				{
					this.conditionToComplement = value;

					if ( null != this.onConditionChanged )
						this.onConditionChanged( this, EventArgs.Empty );
				}
			}
		}

		#endregion // Properties

		#region Private/Internal methods

		#region ShouldSerializeCondition

		/// <summary>
		/// Returns true if <see cref="Condition"/> is not null.
		/// </summary>
		/// <returns>True if Condition property is not null.</returns>
		protected bool ShouldSerializeCondition( )
		{
			return null != this.conditionToComplement;
		}

		#endregion // ShouldSerializeCondition

		#endregion // Private/Internal methods

		#region IComplementableCondition Members
		/// <summary>
		/// Occurs when a property within this condition changes.
		/// </summary>
		public event EventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { this.onConditionChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { this.onConditionChanged -= value; }
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a copy of this condition.
		/// </summary>
		/// <returns>A new <see cref="ComplementCondition"/> complementing a copy of the condition.</returns>
		public object Clone()
		{
			// The wrapped condition is deep-copied through its own Clone. A condition whose Clone
			// does not return an ICondition leaves the copy complementing null.
			ComplementCondition clone = this.Condition == null ? new ComplementCondition() : new ComplementCondition(this.Condition.Clone() as ICondition);

			return clone;
		}

		#endregion

		#region ICondition Members

		/// <summary>
		/// Returns true if the specified value does not pass the complemented condition.
		/// </summary>
		/// <param name="value">Value to evaluate.</param>
		/// <param name="contextProvider">Provider of the context of the value.</param>
		/// <returns>The complement of the wrapped condition's result, or false if there is no condition.</returns>
		public bool Matches(object value, IConditionContextProvider contextProvider)
		{
			// An empty complement matches nothing. It does not match everything, even though it is
			// the inverse of a condition.
			if ( null == this.conditionToComplement )
				return false;

			return ! this.conditionToComplement.Matches( value, contextProvider );
		
		}

		#endregion ICondition Members

		#region NotGenerated ISerializable Members

		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (this.ShouldSerializeCondition())
			{
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "Condition", this.Condition);
			}
		}

		#endregion

		#region ComplementConditionTypeConverter class

		/// <summary>
		/// Type converter for a <see cref="ComplementCondition"/> class.
		/// </summary>
		public class ComplementConditionTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns a boolean value indicating if the type converter can convert an instance to a different type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">The desired <see cref="Type"/> to which to convert.</param>
			/// <returns>Returns True value if the instance can be converted to the desired type otherwise False is returned.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts an instance into another type.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">A <see cref="CultureInfo"/>. If not supplied, the current culture is assumed.</param>
			/// <param name="value">The instance to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
			/// <returns>Returns an instance converted to the specified type.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( "destinationType" );

				if ( destinationType == typeof( InstanceDescriptor ) &&
					value is ComplementCondition )
				{
					ComplementCondition condition= value as ComplementCondition;

					Type operatorConditionType = typeof( ComplementCondition );

					ConstructorInfo ctor = operatorConditionType.GetConstructor( 
						new Type[] { typeof( ICondition ) } );

					if ( null != ctor )
					{
						// The designer emits the nested condition through the ICondition
						// constructor, so that condition needs its own converter to be generated
						// as code.
						return new InstanceDescriptor( ctor, 
							new object[] { condition.Condition } );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}

		}

		#endregion // ComplementConditionTypeConverter class
	}

	#endregion // ComplementCondition Class

}
