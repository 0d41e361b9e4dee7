/*
 * Checks one DriverDescriptor for several problems: duplicate model IDs and names, duplicate
 * command IDs, names and input or status variables, duplicate states within each command, and
 * models whose pass-through settings differ from the descriptor's. Each problem adds a message to
 * a shared ErrorCollection. Validate(descriptor) stores the descriptor in a field that all the
 * private checks read, runs them in a fixed order, and returns the collection's count. Each
 * duplicate search compares every pair once and keys a dictionary by the repeated value, so a
 * value that appears three or more times still gives a single message. Every message ends with the
 * descriptor's driver file name.
 */
using System.Globalization;
using System.Collections.Generic;

namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// This class verifies that a serial device driver constructed for the first-generation DDWT
	/// architecture conforms to Lanterex convention. A driver that does not follow the convention can only
	/// be used with the first-generation driver editor.
	/// </summary>
    public class FirstGenerationValidator : IDescriptorValidator
    {
		/// <summary>
		/// Created once in the constructor and only appended to in this class, so messages from an
		/// earlier Validate call on the same instance stay in it and are counted again.
		/// </summary>
		ErrorCollection mValidationErrors;
		/// <summary>
		/// Must be set before the private checks run, because they read its Models, Commands,
		/// PassThroughSettings and DriverFileName directly.
		/// </summary>
		DriverDescriptor descriptorToValidate;

		public FirstGenerationValidator()
		{
			mValidationErrors = new ErrorCollection();
		}

        #region IDescriptorValidator Members

		/// <summary>
		/// The return value is the size of the whole collection after the checks, so zero means
		/// neither this call nor any earlier call on this instance found a problem.
		/// </summary>
		public int Validate( DriverDescriptor descriptor )
		{
			descriptorToValidate = descriptor;
			this.Validate();
			int dropoutForScript = mValidationErrors.Count;

			return dropoutForScript;
		}

		public ErrorCollection ValidationErrors
		{
			get
			{
				return mValidationErrors;
			}
		}

		/// <summary>
		/// This order fixes the order of messages: model duplicates first, then each command's
		/// state duplicates as the command loop reaches them, then command duplicates, then at most
		/// one pass-through message.
		/// </summary>
		private void Validate()
		{
			this.FindDuplicateModels();
			this.FindDuplicateCommands();
			this.DetectDifferingPassThruSettings();
		}

		/// <summary>
		/// Find duplicate models in a descriptor.
		/// </summary>
		private void FindDuplicateModels()
		{
			// Pairs (i, j) with i < j are compared, n(n-1)/2 pairs in all. With IDs [5, 7, 5, 5],
			// pairs (0,2), (0,3) and (2,3) all match on 5. The first match adds key 5 and the
			// ContainsKey test skips the others, so only one message is written.
			int firstIndex = 0;
			int secondIndex = 1;
			ModelCollection modelCollection = descriptorToValidate.Models;
			int numModels = modelCollection.Count;
			Dictionary<int, SerialModel> duplicateIds = new Dictionary<int, SerialModel>();
			Dictionary<string, SerialModel> duplicateNames = new Dictionary<string, SerialModel>();

			for ( firstIndex = 0; firstIndex < numModels; firstIndex++ )
			{
				for ( secondIndex = firstIndex + 1; secondIndex < numModels; secondIndex++ )
				{
					SerialModel modelTwo = ( SerialModel )modelCollection[secondIndex];
					SerialModel modelOne = ( SerialModel )modelCollection[firstIndex];

					if( ( modelTwo.ModelId == modelOne.ModelId ) &&
						duplicateIds.ContainsKey( modelTwo.ModelId ) == false )
					{
						duplicateIds.Add( modelTwo.ModelId, modelTwo );
					}

					// Names are compared with string ==, which is ordinal and case-sensitive, so
					// "ModelA" and "modela" do not count as duplicates.
					if( ( modelTwo.ModelName == modelOne.ModelName ) &&
						duplicateNames.ContainsKey( modelTwo.ModelName ) == false )
					{
						duplicateNames.Add( modelTwo.ModelName, modelTwo );
					}

				} // secondIndex
			} // firstIndex

			foreach ( SerialModel model in duplicateIds.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more models with ID {0} in the descriptor. {1}", model.ModelId, descriptorToValidate.DriverFileName ) );
			}

			foreach ( SerialModel model in duplicateNames.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more models with name {0} in the descriptor. {1}", model.ModelName, descriptorToValidate.DriverFileName ) );
			}

		}

		private void FindDuplicateCommands()
		{
			int firstIndex = 0;
			int secondIndex = 1;
			CommandCollection commandCollection = descriptorToValidate.Commands;
			int numCommands = commandCollection.Count;
			Dictionary<int, Command> duplicateIds = new Dictionary<int, Command>();
			Dictionary<string, Command> duplicateNames = new Dictionary<string, Command>();
			Dictionary<string, Command> duplicateInput = new Dictionary<string, Command>();
			Dictionary<string, Command> duplicateStatus = new Dictionary<string, Command>();


			for ( firstIndex = 0; firstIndex < numCommands; firstIndex++ )
			{
				for ( secondIndex = firstIndex + 1; secondIndex < numCommands; secondIndex++ )
				{
					Command commandTwo = commandCollection[secondIndex];
					Command commandOne = commandCollection[firstIndex];

					if( ( commandTwo.Id == commandOne.Id ) &&
						duplicateIds.ContainsKey( commandTwo.Id ) == false )
					{
						duplicateIds.Add( commandTwo.Id, commandTwo);
					}

					if( ( commandTwo.LanterexName == commandOne.LanterexName ) &&
						duplicateNames.ContainsKey( commandTwo.LanterexName ) == false )
					{
						duplicateNames.Add( commandTwo.LanterexName, commandTwo );
					}

					// Empty variables are skipped, so commands that have no input variable are not
					// reported as sharing one.
					if( ( commandTwo.CommandVariable == commandOne.CommandVariable ) &&
						( commandTwo.CommandVariable.Length != 0 ) &&
						( duplicateInput.ContainsKey( commandTwo.CommandVariable ) == false ) )
					{
						duplicateInput.Add( commandTwo.CommandVariable, commandTwo );
					}

					// The same empty-string exclusion applies to status variables.
					if( ( commandTwo.StatusVariable == commandOne.StatusVariable ) &&
						( commandTwo.StatusVariable.Length != 0 ) &&
						( duplicateStatus.ContainsKey( commandTwo.StatusVariable ) == false ) )
					{
						duplicateStatus.Add( commandTwo.StatusVariable, commandTwo );
					}

				} // secondIndex

				// Runs after the inner loop for this command. Its state messages therefore enter
				// the collection before any command-level duplicate message, because those are
				// written only after both loops finish.
				this.FindDuplicateStates( commandCollection[firstIndex] );
			} // firstIndex

			foreach ( Command command in duplicateIds.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more commands with ID {0} in the descriptor. {1}", command.Id, descriptorToValidate.DriverFileName ) );
			}

			foreach ( Command command in duplicateNames.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more commands with name {0} in the descriptor. {1}", command.LanterexName, descriptorToValidate.DriverFileName ) );
			}

			foreach ( Command command in duplicateInput.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more commands using input variable \"{0}\" in the descriptor. {1}", command.CommandVariable, descriptorToValidate.DriverFileName ) );
			}

			foreach ( Command command in duplicateStatus.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more commands using status variable \"{0}\" in the descriptor. {1}", command.StatusVariable, descriptorToValidate.DriverFileName ) );
			}
		}

		/// <summary>
		/// Find duplicate states in a descriptor.
		/// </summary>
		private void FindDuplicateStates( Command command )
		{
			int firstIndex = 0;
			int secondIndex = 1;
			// States are compared only within this one command, so the same state ID or name in
			// two different commands is not reported.
			StateCollection stateCollection = command.States;
			int numStates = stateCollection.Count;
			Dictionary<int, State> duplicateIds = new Dictionary<int, State>();
			Dictionary<string, State> duplicateNames = new Dictionary<string, State>();
			Dictionary<int, State> duplicateDownResult = new Dictionary<int, State>();

			for ( firstIndex = 0; firstIndex < numStates; firstIndex++ )
			{
				for ( secondIndex = firstIndex + 1; secondIndex < numStates; secondIndex++ )
				{
					State stateTwo = stateCollection[secondIndex];
					State stateOne = stateCollection[firstIndex];

					if( ( stateTwo.Id == stateOne.Id ) &&
						duplicateIds.ContainsKey( stateTwo.Id ) == false )
					{
						duplicateIds.Add( stateTwo.Id, stateTwo );
					}

					if( ( stateTwo.LanterexName == stateOne.LanterexName ) &&
						duplicateNames.ContainsKey( stateTwo.LanterexName ) == false )
					{
						duplicateNames.Add( stateTwo.LanterexName, stateTwo );
					}

					// Down results are not compared for SpecialControl commands, so such a command
					// may give several states the same result without producing a message.
					if( ( command.ControlType != ControlType.SpecialControl ) &&
						( stateTwo.DownResult == stateOne.DownResult ) &&
						duplicateDownResult.ContainsKey( stateTwo.DownResult ) == false )
					{
						duplicateDownResult.Add( stateTwo.DownResult, stateTwo );
					}

				} // secondIndex
			} // firstIndex

			foreach ( State state in duplicateIds.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more states with ID {0} in command {1}. {2}", state.Id, command.LanterexName, descriptorToValidate.DriverFileName ) );
			}

			foreach ( State state in duplicateNames.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two or more states with name {0} in command {1}. {2}", state.LanterexName, command.LanterexName, descriptorToValidate.DriverFileName ) );
			}

			foreach ( State state in duplicateDownResult.Values )
			{
				mValidationErrors.Add( string.Format( CultureInfo.InvariantCulture, "There are two more states with a result of {0} in command {1}. {2}", state.DownResult, command.LanterexName, descriptorToValidate.DriverFileName ) );
			}
		}

		/// <summary>
		/// Compares each model's pass-through settings with the descriptor-level
		/// PassThroughSettings on delimiter type, delimiter value and timeout only.
		/// </summary>
		private void DetectDifferingPassThruSettings()
		{
			ModelCollection modelCollection = descriptorToValidate.Models;
			PassThruSettings passThruSettings = null;
			PassThruSettings settings = descriptorToValidate.PassThroughSettings;
			// Recomputed only for models whose settings are non-null. A first model with null
			// settings is therefore reported as a mismatch, and a later model with null settings
			// reuses the previous model's result.
			bool same = false;

			for ( int index = 0; index < modelCollection.Count; index++ )
			{
				SerialModel model = ( SerialModel )modelCollection[index];

				passThruSettings = model.PassThruSettings;
				if ( passThruSettings != null )
				{
					same =  ( ( settings.DelimiterType == passThruSettings.DelimiterType ) &&
							( settings.DelimiterValue == passThruSettings.DelimiterValue ) &&
							( settings.Timeout == passThruSettings.Timeout ) );
				}

				// Stops at the first mismatch, so at most one message is added however many models
				// differ.
				if ( same == false )
				{
					mValidationErrors.Add( string.Format( "Port redirect settings are not consistent across all models in descriptor file {0}. Only the settings from the first model were used.", descriptorToValidate.DriverFileName ) );
					break;
				}
			}
		}

        #endregion
    }
}
