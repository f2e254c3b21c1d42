/*
 * A property a mastery adds (an element of its row's list); no code here reads its fields.
 */
public class MasteryProp
{
}
