-- The hero window's script, run by its LuaBehaviour: it keeps the window and the hero selected in it.
local NewShowRoles = {}
function NewShowRoles.Awake(self, go) self.window = go end
function NewShowRoles.SetSelectHero(hero) NewShowRoles.hero = hero end
return NewShowRoles
