using System.Collections.Generic;

/// <summary>
/// Named states of one machine, run for the character bound to it: PreUpdate on entering a state,
/// Update on each UpdateState, PostUpdate on leaving it.
/// </summary>
public class StateMachine
{
    public string Name { get; private set; }

    private Dictionary<string, State> states_ = new Dictionary<string, State>();
    private StateSetter character_;
    private State current_;

    public StateMachine(string name)
    {
        Name = name;
    }

    public void AddState(string name, State state)
    {
        states_[name] = state;
    }

    public void BindCharacter(StateSetter character)
    {
        character_ = character;
    }

    public void ChangeState(string name)
    {
        var last = current_;
        current_ = states_[name];
        if (last != null)
        {
            last.PostUpdate(character_);
        }
        current_.PreUpdate(character_);
    }

    public void UpdateState()
    {
        if (current_ != null)
        {
            current_.Update(character_);
        }
    }
}
