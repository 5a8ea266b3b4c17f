-- newObject(class): a new object table that finds what it lacks (its methods) in the class table.
function newObject(class)
	return setmetatable({}, {__index = class})
end
