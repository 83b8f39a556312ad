/*
 * Binds one typed Field to an editor row. SetAndRefresh picks the text input or the toggle by
 * type, sets the input's validation and loads any value the field has. GetFieldValue builds a new
 * Field with the same name and type from what the user entered. When a number fails to parse, the
 * input is cleared and null is returned, so callers must treat null as invalid input.
 */
using Assets.Scripts.Communication.Proto;
using UnityEngine;

namespace Assets.Scripts.UI.Foreground.RaceInfo
{
	public class InputSlot : MonoBehaviour
	{
		public Field Field;
		public UILabel LblFieldName;
		public GameObject GrpInputString, GrpInputBool;
		public UIInput IptValue;
		public UIToggle TogValue;

		public void SetAndRefresh(Field field)
		{
			Field = field;
			LblFieldName.text = Field.DisplayName;
			// Every non-boolean type is edited through the text input.
			GrpInputString.SetActive(Field.Type != FieldType.BOOLEAN);
			GrpInputBool.SetActive(Field.Type == FieldType.BOOLEAN);
			switch (Field.Type)
			{
				case FieldType.STRING:
					IptValue.validation = UIInput.Validation.None;
					// When the field has no value, the input keeps whatever text it already
					// showed.
					if (Field.HasStringValue)
						IptValue.value = Field.StringValue;
					break;
				case FieldType.INT:
					IptValue.validation = UIInput.Validation.Integer;
					if (Field.HasIntValue)
						IptValue.value = "" + Field.IntValue;
					break;
				case FieldType.LONG:
					IptValue.validation = UIInput.Validation.Integer;
					if (Field.HasLongValue)
						IptValue.value = "" + Field.LongValue;
					break;
				case FieldType.FLOAT:
					IptValue.validation = UIInput.Validation.Float;
					if (Field.HasFloatValue)
						IptValue.value = "" + Field.FloatValue;
					break;
				case FieldType.DOUBLE:
					IptValue.validation = UIInput.Validation.Float;
					if (Field.HasDoubleValue)
						IptValue.value = "" + Field.DoubleValue;
					break;
				case FieldType.BOOLEAN:
					if (Field.HasBoolValue)
						TogValue.value = Field.BoolValue;
					break;
			}
		}

		public Field GetFieldValue()
		{
			// Only name and type are copied from the bound field, and the value comes from the UI.
			var field = new Field(Field.Name, Field.Type);
			// A type not listed here returns a field with only its name and type set.
			switch (Field.Type)
			{
				case FieldType.STRING:
					field.StringValue = IptValue.value;
					break;
				case FieldType.INT:
					int i;
					if (int.TryParse(IptValue.value, out i))
					{
						field.IntValue = i;
					}
					else
					{
						IptValue.value = null;
						return null;
					}
					break;
				case FieldType.LONG:
					long l;
					if (long.TryParse(IptValue.value, out l))
					{
						field.LongValue = l;
					}
					else
					{
						IptValue.value = null;
						return null;
					}
					break;
				case FieldType.FLOAT:
					float f;
					if (float.TryParse(IptValue.value, out f))
					{
						field.FloatValue = f;
					}
					else
					{
						IptValue.value = null;
						return null;
					}
					break;
				case FieldType.DOUBLE:
					float d;
					if (float.TryParse(IptValue.value, out d))
					{
						field.DoubleValue = d;
					}
					else
					{
						IptValue.value = null;
						return null;
					}
					break;
				case FieldType.BOOLEAN:
					field.BoolValue = TogValue.value;
					break;
			}
			// Strings and booleans are never rejected, and an empty string is kept as is.
			return field;
		}
	}
}
